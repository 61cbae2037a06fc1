namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.Dialogs;
	using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
	using Xunit;

	/// <summary>
	/// Tests the open and save file-dialog adapters through RecordingDialogPresenter, which plays
	/// the user by setting the dialog's fields and then returning Answer.
	/// </summary>
	public sealed class DialogsTests
	{
		[Fact]
		public void ChosenPathReachesTheCallbackAndCancellingCallsNothing()
		{
			// Answer starts as OK, so the first request succeeds with the path set here.
			var dialogPresenter = new RecordingDialogPresenter { OnDialog = dialog => ((FileDialog)dialog).FileName = "/tmp/settings.xml" };
			var adapter = new SilentableOpenFileDialogAdapter(dialogPresenter);
			var paths = new List<string>();

			adapter.RequestFilePath(paths.Add);
			// With Cancel the callback is not called, which leaves a single path.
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

			// The suggestion "report.html" yields DefaultExt "html", the extension without its
			// dot, while the filter is passed through as given.
			Assert.Equal(new[] { "report.html", "html", "Web pages|*.html" }, preset);
			Assert.Equal("report.html", saved);
		}
	}
}
