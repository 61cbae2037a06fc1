/*
 * Declares a contravariant contract for updating a model's property source from a value of type T.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel {
    public interface ISubsetPropertyBasedModel<in T> {
        void UpdatePropertySource(T source);
    }
}
