/*
 * Reports a long operation's progress in a modal wait dialog and lets the user stop it. The
 * constructor picks the cancel text and stop behaviour from the cancellation mode. It builds two
 * lockers: one from the display delay and delayed job executer, and one that presents the dialog
 * window. ShowDialog locks both, ReportCompletion unlocks both through the synchronization
 * context, and Dispose releases them. The stage caption and the total and processed work are bound
 * properties that notify only when their value changes.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.Helpers;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public sealed class ModalWaitDialogProgressReporter : 
		ViewModelBase, IOperationProgressReporter
	{
		private int _totalWork = 0;
		private int _workProcessed = 0;
		private bool _shouldStop;

		private readonly CommandSkeleton _stopImmediatelyCommand;

		private string _currentStageCaption = String.Empty;

		private readonly ISynchronizationContext _synchronizationContext;

        private readonly IUiLocker _autoUnlockingLocker;
        private readonly IUiLocker _dialogPresentingLocker;
		
		public ModalWaitDialogProgressReporter(
			IDelayedJobExecuter delayedJobExecuter,
			string operationTitle,
			OperationCancellationMode cancellationMode,
			TimeSpan displayDelay,
			ISynchronizationContext synchronizationContext,
			UIElement progressTrackerView,
			IResourceProvider resourceProvider)
		{
			_synchronizationContext = synchronizationContext;

			// Only the NonCancelable mode disables cancelling; every other mode allows it.
			CanCancel = cancellationMode != OperationCancellationMode.NonCancelable;

			// Hide is shown instead of Cancel only for ImmediatelyCancelableWithHide.
			CancelText = cancellationMode == OperationCancellationMode.ImmediatelyCancelableWithHide
				? resourceProvider.GetString_Common_Hide()
				: resourceProvider.GetString_Common_Cancel();

			// Stopping sets ShouldStop, which turns the command's can-execute false. In the two
			// immediately cancelable modes it also completes the dialog at once; in other modes
			// the operation must notice ShouldStop and report completion itself.
			_stopImmediatelyCommand = new CommandSkeleton(
				() =>
					{
						ShouldStop = true;
						if (cancellationMode == OperationCancellationMode.ImmediatelyCancelable || cancellationMode == OperationCancellationMode.ImmediatelyCancelableWithHide)
						{
							ReportCompletion();
						}
					},
				() => !ShouldStop);

		    _autoUnlockingLocker = new AutoUnlockingUiLocker(displayDelay, delayedJobExecuter, synchronizationContext);
            _dialogPresentingLocker = new ModalDialogUiLocker(CreateWindowsFormHostingWpfView(operationTitle, progressTrackerView));
		}

		private WindowsFormHostingWpfView CreateWindowsFormHostingWpfView(string operationTitle, UIElement progressTrackerView)
		{
		    var result = new WindowsFormHostingWpfView(operationTitle);
                    
		    result.SetView(progressTrackerView);

		    // A non-cancelable dialog shows a wait cursor and loses its window close button, so
		    // the user has no way to dismiss it.
		    if (!CanCancel)
		    {
				result.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		        HideCloseButtonInWindowHeader(result);
		    }

		    return result;
		}

		private static void HideCloseButtonInWindowHeader(Form progressWindow)
		{
			progressWindow.ControlBox = false;
		}
        
		public string CancelText { get; private set; }

		public bool CanCancel { get; private set; }

		public ICommand StopImmediatelyCommand
		{
			get { return _stopImmediatelyCommand; }
		}

		public bool ShouldStop
		{
			get { return _shouldStop; }

			private set
			{
				if (value == _shouldStop)
					return;

				_shouldStop = value;
				_stopImmediatelyCommand.RaiseCanExecuteChanged();
			}
		}

		public string CurrentStageCaption
		{
			get { return _currentStageCaption; }

			set
			{
				if (value == _currentStageCaption)
					return;

				_currentStageCaption = value;
				InvokePropertyChanged(() => CurrentStageCaption);
			}
		}

		public int TotalWork
		{
			get { return _totalWork; }

			set
			{
				if (value == _totalWork)
					return;

				_totalWork = value;
				InvokePropertyChanged(() => TotalWork);
			}
		}

		public int WorkProcessed
		{
			get { return _workProcessed; }

			set
			{
				if (value == _workProcessed)
					return;

				_workProcessed = value;
				InvokePropertyChanged(() => WorkProcessed);
			}
		}

		public void ShowDialog()
		{
			_autoUnlockingLocker.Lock();
		    _dialogPresentingLocker.Lock();
		}

		public void ReportCompletion()
		{
			// Unlocking is routed through the synchronization context rather than run directly on
			// the caller's thread.
			_synchronizationContext.AwaitExecution(UnlockDialog);
		}

        public void Dispose()
        {
            _autoUnlockingLocker.Dispose();
            _dialogPresentingLocker.Dispose();
        }

        private void UnlockDialog()
        {
            _autoUnlockingLocker.Unlock();
            _dialogPresentingLocker.Unlock();
        }
	}
}
