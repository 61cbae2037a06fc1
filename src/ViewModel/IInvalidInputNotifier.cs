/*
 * Declares a notifier that receives a validation error message about invalid input.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public interface IInvalidInputNotifier
    {
        void NotifyInvalidInput(string validationError);
    }
}
