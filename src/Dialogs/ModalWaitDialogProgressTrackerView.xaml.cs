namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	using System.Windows.Controls;

	/// <summary>
	/// Shows the stage, the progress and the cancel button of a <see cref="ModalWaitDialogProgressReporter"/>.
	/// </summary>
	public sealed partial class ModalWaitDialogProgressTrackerView : UserControl
	{
		public ModalWaitDialogProgressTrackerView()
		{
			InitializeComponent();
		}
	}
}
