/*
 * The attached property subscribes one static handler to PreviewKeyDown while a command is set,
 * and that handler looks the command up on the sender on every key press, so a replaced command
 * takes effect without resubscribing.
 */
namespace Enterprise.Ui.Mmc.Presentation.AttachedBehaviour
{
	using System.Windows;
	using System.Windows.Input;

	/// <summary>
	/// Executes the attached command on each PreviewKeyDown of the element, with the <see cref="KeyEventArgs"/>
	/// as the parameter (as <see cref="ViewModel.IHelpExecuter.KeyboardHandleCommand"/> expects).
	/// </summary>
	public static class PreviewKeyDownCommand
	{
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.RegisterAttached(
				"Command",
				typeof(ICommand),
				typeof(PreviewKeyDownCommand),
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
			// Only UIElements raise PreviewKeyDown, so on any other object the property is stored
			// but has no effect.
			var uiElement = element as UIElement;
			if (uiElement == null)
				return;

			// Removing first keeps the handler from being attached twice when one command replaces
			// another; a null value leaves it detached.
			uiElement.PreviewKeyDown -= OnPreviewKeyDown;
			if (args.NewValue != null)
				uiElement.PreviewKeyDown += OnPreviewKeyDown;
		}

		private static void OnPreviewKeyDown(object sender, KeyEventArgs args)
		{
			ICommand command = GetCommand((DependencyObject)sender);
			// CanExecute gets the same key arguments that Execute will get, so the command can
			// refuse keys it does not handle.
			if (command != null && command.CanExecute(args))
				command.Execute(args);
		}
	}
}
