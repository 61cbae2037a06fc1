namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// The frame of an <see cref="EditingDialog"/>: the settings view, the validation error and the OK and
	/// Cancel buttons of an <see cref="EditingDialogViewModel"/>.
	/// </summary>
	public sealed partial class EditingDialogView : UserControl
	{
		public EditingDialogView()
		{
			InitializeComponent();
		}

		public void SetContent(FrameworkElement settingsView)
		{
			SettingsContent.Content = settingsView;
		}
	}
}
