/*
 * Declares a factory that builds an EditingDialog from a caption, a settings view and a help
 * executer.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs {
    using System.Windows;

    using Enterprise.Ui.Mmc.Presentation.ViewModel;

    public interface IEditingDialogFactory {
        EditingDialog CreateEditingDialog(string caption, FrameworkElement settingsView, IHelpExecuter helpExecuter);
    }
}
