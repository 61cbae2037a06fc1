/*
 * Declares a view model that exposes a WPF command for cancelling.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs {
    using System.Windows.Input;

    public interface ICancelableViewModel {
        ICommand CancelCommand { get; }
    }
}
