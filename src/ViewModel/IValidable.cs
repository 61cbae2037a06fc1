/*
 * Declares an object that exposes its validation information as a ValidationResult.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    using Enterprise.Configuration.Validation;

    public interface IValidable
    {
        ValidationResult ValidationInformation { get; }
    }
}
