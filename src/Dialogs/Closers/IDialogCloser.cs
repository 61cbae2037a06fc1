/*
 * Declares a way to close a dialog with a given Windows Forms DialogResult.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs.Closers {
    using System.Windows.Forms;

    public interface IDialogCloser {
        void CloseWithResult(DialogResult result);
    }
}
