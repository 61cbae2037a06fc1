/*
 * Bundles common UI services behind one read-only interface: user notification, object
 * modification, subset type management, general common services, tracked async operations, file
 * path requesters, invalid input notification and a synchronization context.
 */
namespace Enterprise.Ui.Mmc.Presentation.Services
{
    using Enterprise.Common;
    using Enterprise.Configuration.Editing;
    using Enterprise.Configuration.Persistence;
    using Enterprise.Ui.Mmc.InputServices;
    using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
    using Enterprise.Ui.Mmc.Presentation.ViewModel;
    using Enterprise.Common.Threading;

    public interface ICommonUiServices {
        IUserNotifier UserNotifier { get; }
        IObjectModifier ObjectModifier { get; }
        ISubsetTypeManager SubsetTypeManager { get; }
        CommonServices CommonServices { get; }
        ITrackableAsyncOperationPerformer TrackableAsyncOperationPerformer { get; }
        /// <summary>
        /// Two properties of the same requester type, one for opening and one for saving, so the
        /// caller chooses the one that fits the dialog.
        /// </summary>
        IFilePathRequester OpenFilePathRequester { get; }
        IFilePathRequester SaveFilePathRequester { get; }
        IInvalidInputNotifier InvalidInputNotifier { get; }
        ISynchronizationContext SynchronizationContext { get; }
    }
}
