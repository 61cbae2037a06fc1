/*
 * Supplies the save-file dialog for the shared file dialog adapter base, prefilled with the
 * suggested path and filter.
 */
using System.IO;
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public sealed class SilentableSaveFileDialogAdapter : SilentableFileDialogAdapterBase
	{
        public SilentableSaveFileDialogAdapter(IDialogPresenter dialogPresenter) : base(dialogPresenter)
		{
		}

		protected override FileDialog CreateDialog(string pathSuggestion, string filter)
		{
            var result = new SaveFileDialog();

			// The default extension is taken from the suggested path without its dot, so
			// "report.xml" gives "xml"; a path with no extension gives an empty default.
			result.DefaultExt = Path.GetExtension(pathSuggestion).TrimStart('.');
			result.RestoreDirectory = true;
			result.FileName = pathSuggestion;
			result.Filter = filter;

			return result;
		}
	}
}
