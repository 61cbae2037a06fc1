/*
 * Declares a presenter that takes an untyped view model object to present.
 */
namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
    public interface IViewPresenter
    {
        void Present(object viewModel);
    }
}
