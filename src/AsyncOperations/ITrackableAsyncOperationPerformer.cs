/*
 * Runs an AsyncOperation with progress tracking.
 */
namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public interface ITrackableAsyncOperationPerformer
    {
        void Execute(AsyncOperation asyncOperation);
    }
}
