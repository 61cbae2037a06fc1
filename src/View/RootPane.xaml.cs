/*
 * Code-behind that ties the view model's server connection manager event subscriptions to the
 * control's lifetime: Loaded reattaches them and Unloaded detaches them.
 */
using System.Windows;
using System.Windows.Controls;

using Enterprise.Ui.Mmc.Presentation.ViewModel;

using JetBrains.Annotations;


namespace Enterprise.Ui.Mmc.Presentation.View
{
	/// <summary>
	/// Interaction logic for RootPane.xaml
	/// </summary>
	[UsedImplicitly]
	public sealed partial class RootPane : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RootPane"/> class.
		/// </summary>
		public RootPane()
		{
			this.InitializeComponent();

			this.Loaded += this.RootPaneLoaded;
			this.Unloaded += this.RootPaneUnloaded;
		}

		private void RootPaneLoaded(object sender, RoutedEventArgs e)
		{
			// The as cast gives null when DataContext is missing or of another type, and then
			// nothing is attached.
			var viewModel = this.DataContext as RootPaneViewModel;
			if ( null != viewModel )
			{
				viewModel.ReattachServerConnectionManagerEvents();
			}
		}

		private void RootPaneUnloaded(object sender, RoutedEventArgs e)
		{
			// Same check as on load, so detaching only happens for a RootPaneViewModel.
			var viewModel = this.DataContext as RootPaneViewModel;
			if ( null != viewModel )
			{
				viewModel.DetachServerConnectionManagerEvents();
			}
		}
	}
}
