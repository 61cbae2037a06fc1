/*
 * Runs a yes/no remote check as a tracked asynchronous operation and tells the user the outcome.
 * TestRemoteOperation wraps remoteOperation in an AsyncOperation captioned with operationCaption.
 * The operation's body makes the call and returns a second delegate, which picks the success or
 * failure text and passes it to IUserNotifier.Inform. When each part runs is up to
 * ITrackableAsyncOperationPerformer.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Aop;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.View;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class RemoteOperationTester : IRemoteOperationTester
    {
        private readonly IUserNotifier _userNotifier;
        private readonly ITrackableAsyncOperationPerformer _trackableAsyncOperationPerformer;

        public RemoteOperationTester(IUserNotifier userNotifier, ITrackableAsyncOperationPerformer trackableAsyncOperationPerformer)
        {
            _userNotifier = userNotifier;
            _trackableAsyncOperationPerformer = trackableAsyncOperationPerformer;
        }

        /// <summary>
        /// The three strings are marked [NotEmpty]; the delegates capture them and use them only
        /// when those delegates run.
        /// </summary>
        public void TestRemoteOperation(Func<bool> remoteOperation, [NotEmpty] string operationCaption, [NotEmpty] string operationCompletedSuccessfullyDescription, [NotEmpty] string operationFailedDescription)
        {
            _trackableAsyncOperationPerformer.Execute(new AsyncOperation(operationCaption
                ,
                                                                         tracker =>
                                                                             {
                                                                                 // The tracker is not used. The result of
                                                                                 // remoteOperation is captured for the returned
                                                                                 // delegate, and an exception it throws is not caught
                                                                                 // here.
                                                                                 bool succeeded = remoteOperation();
                                                                                 return () =>
                                                                                     {
                                                                                         // Example: if remoteOperation returns false, the
                                                                                         // user is informed with operationFailedDescription.
                                                                                         string alertDescription = succeeded
                                                                                                                       ? operationCompletedSuccessfullyDescription
                                                                                                                       :
                                                                                                                           operationFailedDescription;
                                                                                         _userNotifier.Inform(
                                                                                             alertDescription);
                                                                                     };
                                                                             }
                                          ));
        }
    }
}
