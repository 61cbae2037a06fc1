/*
 * Declares a tester that takes a remote operation returning a bool, a caption, and descriptions of
 * success and failure.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    using System;

    public interface IRemoteOperationTester
    {
        void TestRemoteOperation(Func<bool> remoteOperation, string operationCaption, string operationCompletedSuccessfullyDescription, string operationFailedDescription);
    }
}
