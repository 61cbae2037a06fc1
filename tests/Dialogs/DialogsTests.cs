namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.Dialogs;
	using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
	using Xunit;

	public sealed class DialogsTests
	{
		private DialogResult _result = DialogResult.None;
		private int _closes;

		/// <summary>The yes/no closer as CancelableWindowsFormHostingWpfView joins it (its WPF view can't run here).</summary>
		private CancelableDialogCloser CreateCloser(System.Action invokeCancelCommand) =>
			new CancelableDialogCloser(() => _closes++, result => _result = result, invokeCancelCommand);

		[Fact]
		public void YesAnswersYesAndTheWindowsCloseButtonAnswersNoThroughTheCancelCommand()
		{
			YesNoDialogViewModel viewModel = null;
			var closer = CreateCloser(() => viewModel.CancelCommand.Execute(null));
			viewModel = new YesNoDialogViewModel("Delete?", ConfirmationDefaultMessageBoxButton.Cancel, closer);
			var closing = new CancelEventArgs();

			closer.ProcessFormClosingEvent(closing);

			Assert.Equal(DialogResult.No, _result);
			Assert.False(closing.Cancel);
			Assert.Equal(0, _closes);
			Assert.True(viewModel.IsNoButtonDefault && !viewModel.IsYesButtonDefault);

			var yesViewModel = new YesNoDialogViewModel("Delete?", ConfirmationDefaultMessageBoxButton.Ok, CreateCloser(() => { }));
			yesViewModel.YesCommand.Execute(null);

			Assert.Equal(DialogResult.Yes, _result);
			Assert.Equal(1, _closes);
			Assert.True(yesViewModel.IsYesButtonDefault);
		}

		[Fact]
		public void WindowStaysOpenWhenTheCancelCommandDoesNotClose()
		{
			var closing = new CancelEventArgs();

			CreateCloser(() => { }).ProcessFormClosingEvent(closing);

			Assert.True(closing.Cancel);
			Assert.Equal(DialogResult.None, _result);
		}

		[Fact]
		public void ChosenPathReachesTheCallbackAndCancellingCallsNothing()
		{
			var dialogPresenter = new RecordingDialogPresenter { OnDialog = dialog => ((FileDialog)dialog).FileName = "/tmp/settings.xml" };
			var adapter = new SilentableOpenFileDialogAdapter(dialogPresenter);
			var paths = new List<string>();

			adapter.RequestFilePath(paths.Add);
			dialogPresenter.Answer = DialogResult.Cancel;
			adapter.RequestFilePath(paths.Add);

			Assert.Equal(new[] { "/tmp/settings.xml" }, paths);
		}

		[Fact]
		public void SuggestedNameAndItsExtensionPresetTheSaveDialog()
		{
			string[] preset = null;
			var dialogPresenter = new RecordingDialogPresenter
			{
				OnDialog = dialog =>
				{
					var saveDialog = (SaveFileDialog)dialog;
					preset = new[] { saveDialog.FileName, saveDialog.DefaultExt, saveDialog.Filter };
				}
			};
			string saved = null;

			new SilentableSaveFileDialogAdapter(dialogPresenter).RequestFilePath("report.html", "Web pages|*.html", path => saved = path);

			Assert.Equal(new[] { "report.html", "html", "Web pages|*.html" }, preset);
			Assert.Equal("report.html", saved);
		}
	}
}
