/*
 * Runs work on a timer only while the result pane content is shown. Each call creates a
 * PeriodicallyTriggeredAction whose job runs a background delegate every period and queues the
 * action it returns to the UI job executer. ContentShowing starts that job and ContentHiding
 * cancels it. An ObjectDisposedException thrown by the foreground part is swallowed.
 */
using Enterprise.Common.Disposing;
using Enterprise.Common.Threading;
using System;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
	/// <summary>
	/// Composition service which triggers an action periodically by using a timer class.
	/// Timer is to be used as soon as content of the container is shown until it is hidden.
	/// </summary>
	public sealed class PeriodicTriggerer
	{
	    private readonly IDelayedJobExecuter _delayedJobExecuter;
	    private readonly IUiJobExecuter _uiJobExecuter;
	    private readonly IContentPresenterEventSource _contentPresenterEventSource;

	    public PeriodicTriggerer(IDelayedJobExecuter delayedJobExecuter, IUiJobExecuter uiJobExecuter, IContentPresenterEventSource contentPresenterEventSource)
	    {
	        _delayedJobExecuter = delayedJobExecuter;
	        _uiJobExecuter = uiJobExecuter;
	        _contentPresenterEventSource = contentPresenterEventSource;
	    }

	    public void SetToPeriodicallyTriggerInUiThreadWhilePageShowing(Action doInForeground, TimeSpan periodicity)
	    {
	        // Wraps the action in a delegate that just returns it, so the periodic part does no
	        // work itself and everything runs through the UI job executer.
	        SetToPeriodicallyTriggerWhilePageShowing(() => doInForeground, periodicity);
	    }

        public void SetToPeriodicallyTriggerWhilePageShowing(Func<Action> backgroundActionThatReturnsActionToDoInForeground, TimeSpan periodicity)
		{
			// The instance is not stored; it stays reachable only through the two event
			// subscriptions below, and each call adds another pair.
			new PeriodicallyTriggeredAction(_delayedJobExecuter, periodicity, () =>
			{
				// Runs once per period on the delayed job executer; its return value is what gets
				// queued to the UI executer.
				Action actionToDoInSynchnorizationContext = backgroundActionThatReturnsActionToDoInForeground();
				_uiJobExecuter.Add(() =>
				{
					try
					{
						actionToDoInSynchnorizationContext();
					}
					// ReSharper disable EmptyGeneralCatchClause
					catch (ObjectDisposedException)
					{
					}
					// ReSharper restore EmptyGeneralCatchClause
				});
			}).With(periodicallyTriggeredAction =>
			{
				_contentPresenterEventSource.ContentShowing += periodicallyTriggeredAction.StartPeriodicalTriggering;
				_contentPresenterEventSource.ContentHiding += periodicallyTriggeredAction.StopPeriodicalTriggering;
			});
		}

		private sealed class PeriodicallyTriggeredAction
		{
			private readonly IDelayedJobExecuter _delayedJobExecuter;
			private readonly TimeSpan _period;
			private readonly Action _action;

			public PeriodicallyTriggeredAction(IDelayedJobExecuter delayedJobExecuter, TimeSpan period, Action action)
			{
				_delayedJobExecuter = delayedJobExecuter;
				_period = period;
				_action = action;
			}

			public void StartPeriodicalTriggering()
			{
				// Cancels any earlier job first, so showing the content twice in a row never runs
				// two jobs.
				StopPeriodicalTriggering();
				_periodicalJob = _delayedJobExecuter.StartPeriodicJob(_period, _action);
			}

			public void StopPeriodicalTriggering()
			{
				_periodicalJob.Cancel();
			}

			/// <summary>
			/// Starts as an empty job, so hiding before the first showing has something to cancel.
			/// </summary>
			private ICancelableDelayedJob _periodicalJob = EmptyCancelableDelayedJob.Instance;
		}
	}
}
