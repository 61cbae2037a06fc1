/*
 * The attached property subscribes one static handler to a Selector's SelectionChanged while a
 * command is set; the handler reads the command from the sender on each change and passes null, so
 * the command learns nothing about the new selection from the event.
 */
namespace Enterprise.Ui.Mmc.Presentation.AttachedBehaviour
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;

	/// <summary>
	/// Executes the attached command each time the selection of the selector changes (as
	/// <see cref="ViewModel.RootPaneViewModel.SelectedServerChangedCommand"/> expects).
	/// </summary>
	public static class SelectionChangedCommand
	{
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.RegisterAttached(
				"Command",
				typeof(ICommand),
				typeof(SelectionChangedCommand),
				new PropertyMetadata(null, OnCommandChanged));

		public static ICommand GetCommand(DependencyObject element)
		{
			return (ICommand)element.GetValue(CommandProperty);
		}

		public static void SetCommand(DependencyObject element, ICommand value)
		{
			element.SetValue(CommandProperty, value);
		}

		private static void OnCommandChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
		{
			// Only Selectors raise SelectionChanged, so on any other element the property is
			// stored but ignored.
			var selector = element as Selector;
			if (selector == null)
				return;

			// Unsubscribing before subscribing means replacing the command never doubles the
			// handler, and setting null removes it.
			selector.SelectionChanged -= OnSelectionChanged;
			if (args.NewValue != null)
				selector.SelectionChanged += OnSelectionChanged;
		}

		private static void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
		{
			ICommand command = GetCommand((DependencyObject)sender);
			// Null is passed to CanExecute as well, matching the Execute call.
			if (command != null && command.CanExecute(null))
				command.Execute(null);
		}
	}
}
