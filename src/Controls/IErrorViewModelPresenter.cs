/*
 * Receives an ErrorViewModel to report as an error.
 */
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls
{
    public interface IErrorViewModelPresenter
    {
        void ReportError(ErrorViewModel errorViewModel);
    }
}
