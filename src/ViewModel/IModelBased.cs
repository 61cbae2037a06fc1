/*
 * Declares an object that holds a readable and writable model of type T.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public interface IModelBased<T>
    {
        T Model { get; set; }
    }
}
