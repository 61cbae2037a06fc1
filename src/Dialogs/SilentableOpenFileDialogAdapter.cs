/*
 * Supplies the open-file dialog for the shared file dialog adapter base. The dialog is prefilled
 * with the suggested path and filter, requires an existing file, and restores the working
 * directory afterwards.
 */
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public sealed class SilentableOpenFileDialogAdapter : SilentableFileDialogAdapterBase
	{
	    public SilentableOpenFileDialogAdapter(IDialogPresenter dialogPresenter) : base(dialogPresenter)
		{
		}

		protected override FileDialog CreateDialog(string pathSuggestion, string filter)
		{
			return new OpenFileDialog
								{
									FileName = pathSuggestion,
									RestoreDirectory = true,
									CheckFileExists = true,
									Filter = filter
								};
		}
	}
}
