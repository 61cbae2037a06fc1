namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.Dialogs;
	using Xunit;

	/// <summary>
	/// Tests YesNoDialogViewModel through ClosingWindow. Yes closes the window with Yes, and the
	/// close button closes it with No. The chosen default button decides which button is default
	/// and which comes first in tab order.
	/// </summary>
	public sealed class YesNoDialogViewModelTests
	{
		[Fact]
		public void YesAnswersYesAndTheCloseButtonAnswersNo()
		{
			var window = new ClosingWindow();
			var viewModel = new YesNoDialogViewModel("Delete?", ConfirmationDefaultMessageBoxButton.Ok, window.Closer);
			window.ViewModel = viewModel;

			viewModel.YesCommand.Execute(null);

			Assert.True(window.IsClosed);
			Assert.Equal(DialogResult.Yes, window.Result);

			var closedByButton = new ClosingWindow();
			closedByButton.ViewModel = new YesNoDialogViewModel("Delete?", ConfirmationDefaultMessageBoxButton.Ok, closedByButton.Closer);

			// The close button runs the view model's cancel command, which answers No and lets the
			// window close; the counting view model in CancelableDialogCloserTests keeps it open.
			closedByButton.Close();

			Assert.True(closedByButton.IsClosed);
			Assert.Equal(DialogResult.No, closedByButton.Result);
		}

		[Theory]
		[InlineData(ConfirmationDefaultMessageBoxButton.Ok, true)]
		[InlineData(ConfirmationDefaultMessageBoxButton.Cancel, false)]
		public void TheDefaultButtonComesFirstInTabOrder(ConfirmationDefaultMessageBoxButton defaultButton, bool isYesDefault)
		{
			var viewModel = new YesNoDialogViewModel("Delete?", defaultButton, new ClosingWindow().Closer);

			Assert.Equal(isYesDefault, viewModel.IsYesButtonDefault);
			Assert.Equal(!isYesDefault, viewModel.IsNoButtonDefault);
			Assert.Equal(isYesDefault ? 0 : 1, viewModel.YesButtonTabIndex);
			Assert.Equal(isYesDefault ? 1 : 0, viewModel.NoButtonTabIndex);
		}
	}
}
