/*
 * Checks for unsaved configuration changes when the user leaves a result pane. With no
 * modifications nothing happens. With invalid modifications an error is shown and nothing is
 * saved. With valid modifications the user is asked to confirm, and on confirmation Save runs as a
 * tracked asynchronous operation with a localized caption. Derived classes can override the
 * confirmation step.
 */
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
	public class UnsavedResultPaneChangesWarner
	{
        private readonly IPersistenceManager _persistenceManager;
        private readonly IConfirmationRequester _confirmationRequester;
        private readonly ITrackableAsyncOperationPerformer _operationPerformer;

		public UnsavedResultPaneChangesWarner(IPersistenceManager persistenceManager, IUserNotifier userNotifier, IConfirmationRequester confirmationRequester, ITrackableAsyncOperationPerformer operationPerformer, IResourceProvider resourceProvider)
		{
			_persistenceManager = persistenceManager;
			UserNotifier = userNotifier;
			_confirmationRequester = confirmationRequester;
			_operationPerformer = operationPerformer;
			ResourceProvider = resourceProvider;
		}

		protected IUserNotifier UserNotifier { get; }
		protected IResourceProvider ResourceProvider { get; }

		public void OnNavigatingAwayFromResultPane()
		{
			if (!_persistenceManager.IsModified) return;

			if (!_persistenceManager.Validate())
            {
                UserNotifier.ShowError(ResourceProvider.GetString_Common_NavigateAwayFromUnsavedPaneWithInvalidDataText());
                return;
            }

			OnNavigatingAwayWithUnsavedCorrectChanges();
		}

		protected virtual void OnNavigatingAwayWithUnsavedCorrectChanges()
		{
			// ExecuteSavingOperation is passed as the callback of the confirmation request.
			_confirmationRequester.RequestConfirmation(ResourceProvider.GetString_Common_NavigateAwayFromUnsavedPaneText(), ExecuteSavingOperation);
		}

		private void ExecuteSavingOperation()
		{
			_operationPerformer.Execute(new AsyncOperation(ResourceProvider.GetString_Common_SavingResultPaneDataCaption(), 
				_ =>
				{
					_persistenceManager.Save();
					// Saving needs no follow-up action, so a no-op is returned.
					return Actions.DoNothing;
				}));
		}
	}
}
