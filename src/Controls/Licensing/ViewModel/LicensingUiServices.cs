/*
 * Runs license key operations from the UI: choosing a key file, confirming deletion, and calling
 * the licensing provider inside tracked async operations. Every operation ends in the Func<Action>
 * overload of OperateLicensing. Inside the async operation it runs the work and then reads a fresh
 * status. It returns an action that raises LicensingStatusUpdated and then any user notification.
 * Change operations read the chosen file's bytes and show a message for a non-Ok result. Removals
 * first ask for confirmation with Cancel as the default and raise KeyRemoved.
 */
using System;
using System.IO;
using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public class LicensingUiServices : ILicensingUiServices
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly IUserNotifier _userNotifier;
        private readonly ITrackableAsyncOperationPerformer _trackableAsyncOperationPerformer;
        private readonly IConfirmationRequester _confirmationRequester;
        private readonly Func<string> _getDeleteActiveKeyQuestion;
        private readonly Func<string> _getDeleteAdditionalKeyQuestion;
        private readonly IFilePathRequester _openFileDialog;

        /// <summary>
        /// Both events start as no-ops so they can be raised without null checks.
        /// </summary>
        public event Action<LicensingStatusInfo2> LicensingStatusUpdated = Actions.DoNothing;
        public event Action KeyRemoved = Actions.DoNothing;

        public LicensingUiServices(
            IFilePathRequester openFileDialog,
            ITrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IUserNotifier userNotifier, IResourceProvider resourceProvider,
            ILicensingProvider licensingProvider, IConfirmationRequester confirmationRequester,
            Func<string> getDeleteActiveKeyQuestion, Func<string> getDeleteAdditionalKeyQuestion)
        {
            _openFileDialog = openFileDialog;
            _trackableAsyncOperationPerformer = trackableAsyncOperationPerformer;
            _userNotifier = userNotifier;
            _resourceProvider = resourceProvider;
            LicensingProvider = licensingProvider;
            _confirmationRequester = confirmationRequester;
            _getDeleteActiveKeyQuestion = getDeleteActiveKeyQuestion;
            _getDeleteAdditionalKeyQuestion = getDeleteAdditionalKeyQuestion;
        }

        /// <summary>
        /// Virtual no-op hook that derived classes may override.
        /// </summary>
        public virtual void RefreshActivationKey() { }

        public void ChangeActiveLicense(string keyFileName)
        {
            // The file is read inside the async operation, not on the caller's thread, because the
            // lambda runs only when the operation executes.
            OperateLicensing(() => LicensingProvider.ChangeActiveKey(File.ReadAllBytes(keyFileName)));
        }

        public void RequestLicenseFilePath(Action<string> onResult)
        {
            // The filter joins the localized title with "|*.key", so the dialog lists only .key
            // files. The picked path is handed to onResult.
            _openFileDialog.RequestFilePath(string.Empty,
                _resourceProvider.GetString_Licensing_Filter_Title() + "|*.key", onResult);
        }

        /// <summary>
        /// Passes the string overload as the callback, so the picked path goes straight into the
        /// change operation.
        /// </summary>
        public virtual void ChangeActiveLicense() => RequestLicenseFilePath(ChangeActiveLicense);

        public void ChangeAdditionalKey()
        {
            RequestLicenseFilePath(fileName =>
            {
                OperateLicensing(() => LicensingProvider.ChangeAdditionalKey(File.ReadAllBytes(fileName)));
            });
        }

        public void RemoveAdditionalKey()
        {
            // The question text is fetched when this method runs, before the confirmation is
            // shown.
            ConfirmedDeleteLicenseKey(licensing => licensing.RemoveAdditionalKey(), _getDeleteAdditionalKeyQuestion());
        }

        public void RemoveActiveKey()
        {
            ConfirmedDeleteLicenseKey(licensing => licensing.RemoveActiveKey(), _getDeleteActiveKeyQuestion());
        }

        protected ILicensingProvider LicensingProvider { get; }

        /// <summary>
        /// Protected entry for derived classes. The result is checked in the returned action, so
        /// any message appears after the refreshed status has been published.
        /// </summary>
        protected void OperateLicensing(Func<LicenseOperationResult> executeLicensingOperation)
        {
            OperateLicensing(() =>
            {
                var result = executeLicensingOperation();

                return () => { ShowLicenseOperationErrorIfAny(result); };
            });
        }

        /// <summary>
        /// Adapts void work: there is nothing to notify, so the returned action is a no-op.
        /// </summary>
        private void OperateLicensing(Action doSomethingWithLicensing)
        {
            OperateLicensing(() =>
            {
                doSomethingWithLicensing();

                return Actions.DoNothing;
            });
        }

        /// <summary>
        /// The delegate given to AsyncOperation does the work and reads the status afterwards, so
        /// the snapshot reflects the change. It returns the action that publishes the results.
        /// </summary>
        private void OperateLicensing(Func<Action> doSomethingWithLicensing)
        {
            _trackableAsyncOperationPerformer.Execute(new AsyncOperation(_resourceProvider.GetString_Licensing_LicenseOperationRunning(),
                _ =>
                {
                    var notifyUserIfNecessary = doSomethingWithLicensing();

                    // The status is read even when the operation result is not Ok, so the UI
                    // always receives the provider's current state.
                    var licensingInfo = LicensingProvider.GetLicensingStatusInfo();

                    return () =>
                    {
                        // Subscribers update the view models before the user notification runs, so
                        // any message box shows over already refreshed rows.
                        LicensingStatusUpdated(licensingInfo);

                        notifyUserIfNecessary();
                    };
                }));
        }

        private void ShowLicenseOperationErrorIfAny(LicenseOperationResult licenseOperationtResult)
        {
            // Ok results are silent. Any other status shows a message whose icon comes from the
            // status mapper.
            if (licenseOperationtResult.Status != LicenseOperationStatus.Ok)
                _userNotifier.ShowResult(licenseOperationtResult, _resourceProvider);
        }

        private void ConfirmedDeleteLicenseKey(Action<ILicensingProvider> deleteLicense, string confirmationQuestion)
        {
            // The delete runs only if the user confirms, and the Cancel button is the default
            // choice.
            _confirmationRequester.RequestConfirmation(confirmationQuestion, () =>
            {
                OperateLicensing(() =>
                {
                    deleteLicense(LicensingProvider);

                    // Raised inside the async operation right after the delete, so it fires before
                    // the status is re-read and before LicensingStatusUpdated.
                    KeyRemoved();
                });
            }, ConfirmationDefaultMessageBoxButton.Cancel);
        }
    }
}
