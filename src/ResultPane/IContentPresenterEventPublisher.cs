/*
 * Declares two parameterless calls, one for content showing and one for content hiding.
 */
namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
    public interface IContentPresenterEventPublisher
    {
        void OnContentShowing();
        void OnContentHiding();
    }
}
