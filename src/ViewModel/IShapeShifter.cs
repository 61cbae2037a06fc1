/*
 * Declares a contravariant contract for taking shape from a source of type T.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public interface IShapeShifter<in T>
    {
        void TakeShape(T source);
    }
}
