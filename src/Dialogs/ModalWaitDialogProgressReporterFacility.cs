/*
 * Creates modal wait dialog progress reporters that share one synchronization context, delayed job
 * executer, display delay and resource provider, and shows them on request. CreateProgressReporter
 * builds a view and a reporter and binds them together; RunProgressReporter then shows that
 * reporter's dialog.
 */
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using System;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public sealed class ModalWaitDialogProgressReporterFacility : IOperationProgressReporterFacility
	{
		private readonly ISynchronizationContext _synchronizationContext;
		private readonly IDelayedJobExecuter _delayedJobExecuter;

		private readonly TimeSpan _displayDelay;

		private readonly IResourceProvider _resourceProvider;

		public ModalWaitDialogProgressReporterFacility(ISynchronizationContext synchronizationContext, IDelayedJobExecuter delayedJobExecuter, TimeSpan displayDelay, IResourceProvider resourceProvider)
		{
			_synchronizationContext = synchronizationContext;
			_delayedJobExecuter = delayedJobExecuter;
			_displayDelay = displayDelay;
			_resourceProvider = resourceProvider;
		}

		public IOperationProgressReporter CreateProgressReporter(string operationTitle, OperationCancellationMode cancellationMode)
		{
			// The view is created first so the reporter can host it; the reporter then becomes the
			// view's data context.
			var progressTrackerView = new ModalWaitDialogProgressTrackerView();

			var progressTracker = new ModalWaitDialogProgressReporter(
				_delayedJobExecuter,
				operationTitle,
				cancellationMode,
				_displayDelay,
				_synchronizationContext,
				progressTrackerView,
				_resourceProvider);

			progressTrackerView.DataContext = progressTracker;

			return progressTracker;
		}

		public void RunProgressReporter(IOperationProgressReporter progressReporter)
		{
			var mmcProgressReporter = progressReporter as ModalWaitDialogProgressReporter;
			// Only ModalWaitDialogProgressReporter instances can be run; any other implementation
			// is rejected by the guard check.
			Guard.CheckTrue(mmcProgressReporter != null, "progressReporter should be an instance of MmcWaitDialogProgressTracker.");

			mmcProgressReporter.ShowDialog();
		}
	}
}
