/*
 * Resolves a directory object's GUID to its display name in the background and returns placeholder
 * text until the lookup finishes. The first call to GetResolvingObjectValue moves the state to
 * Resolving and queues one job on the job executer. That job searches the global catalog and keeps
 * the outcome in captured locals. Its final delegate posts the outcome through the synchronization
 * context, which stores the state and name and raises ResolvingFinished. Callers read the value
 * again after that event to get the name or the cannot-be-resolved text.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;

namespace Enterprise.Ui.Mmc.Presentation.Controls.AdUserPicker
{
    public sealed class AsyncAdObjectResolver
    {
        private enum ResolvingState
        {
            Unresolved,
            Resolved,
            CannotBeResolved,
            Resolving
        }

        /// <summary>
        /// Starts as a no-op so it can be raised without a null check; it is raised from the action
        /// posted to the synchronization context.
        /// </summary>
        public event Action ResolvingFinished = Actions.DoNothing;

        private ResolvingState _resolvingState = ResolvingState.Unresolved;
        private readonly IJobExecuter _jobExecuter;
        private readonly IDirectoryEntryFactory _directoryEntryFactory;
        private readonly ISynchronizationContext _synchronizationContext;
        private readonly IResourceProvider _resourceProvider;
        private string _resolvedValue;

        public AsyncAdObjectResolver(IJobExecuter jobExecuter, IDirectoryEntryFactory directoryEntryFactory,
            ISynchronizationContext synchronizationContext,
            IResourceProvider resourceProvider)
        {
            _jobExecuter = jobExecuter;
            _directoryEntryFactory = directoryEntryFactory;
            _synchronizationContext = synchronizationContext;
            _resourceProvider = resourceProvider;
        }

        /// <summary>
        /// Only a call made in the Unresolved state starts a lookup. Once the state has left
        /// Unresolved, the objectGuid argument is ignored, so one instance serves a single object.
        /// </summary>
        public string GetResolvingObjectValue(Guid objectGuid)
        {
            switch (_resolvingState)
            {
                case ResolvingState.Unresolved:
                    // The state is switched before the job is queued, so a repeated call made
                    // while the job runs returns the placeholder instead of queuing a second
                    // lookup.
                    _resolvingState = ResolvingState.Resolving;
                    StartObjectResolving(objectGuid);

                    return _resourceProvider.GetString_AdObjectsList_ObjectResolving();
                case ResolvingState.Resolved:
                    return _resolvedValue;
                case ResolvingState.CannotBeResolved:
                    return _resourceProvider.GetString_AdObjectsList_ObjectCannotBeResolved();
                case ResolvingState.Resolving:
                    return _resourceProvider.GetString_AdObjectsList_ObjectResolving();
                default:
                    throw new InvalidEnumValueException(_resolvingState);
            }
        }

        private void StartObjectResolving(Guid objectGuid)
        {
            // These captured locals carry the job's outcome to the posted action. They are written
            // inside the job and read only in the posted action.
            var modelStateAfterResolving = ResolvingState.Resolving;
            var resolvedValue = string.Empty;

            _jobExecuter.Add(() =>
            {
                // The second delegate turns a handled exception into CannotBeResolved. The third
                // posts whatever outcome the locals hold at that point.
                ExceptionHandling.CriticalExceptionSafeHandle(
                    () =>
                    {
                        var objectEntry = _directoryEntryFactory.SearchInGlobalCatalogByGuid(objectGuid);

                        // A null result means the catalog search found no entry for this GUID.
                        if (objectEntry == null)
                        {
                            modelStateAfterResolving = ResolvingState.CannotBeResolved;
                            return;
                        }

                        resolvedValue = objectEntry.GetDisplayName();
                        modelStateAfterResolving = ResolvingState.Resolved;
                    },
                    _ => { modelStateAfterResolving = ResolvingState.CannotBeResolved; },
                    () =>
                    {
                        // State and name are assigned together on the synchronization context just
                        // before the event, so a reader reacting to ResolvingFinished sees both.
                        _synchronizationContext.Post(() =>
                        {
                            _resolvingState = modelStateAfterResolving;
                            _resolvedValue = resolvedValue;
                            ResolvingFinished();
                        });
                    });
            });
        }
    }
}
