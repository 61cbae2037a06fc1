/*
 * Checks that PeriodicTriggerer runs its jobs only between the pane's showing and hiding events.
 * The test drives it with a hand-ticked delayed executer and an inline UI executer.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ResultPane
{
	using System;
	using Enterprise.Ui.Mmc.Presentation.ResultPane;
	using Xunit;

	public sealed class PeriodicTriggererTests
	{
		[Fact]
		public void ForegroundActionRunsOnTheUiExecuterOnEachTickWhileThePaneIsShown()
		{
			var delayed = new ManualDelayedJobExecuter();
			var ui = new InlineExecuter();
			var events = new ContentPresenterEventManager();
			var triggerer = new PeriodicTriggerer(delayed, ui, events);
			int runs = 0, backgroundRuns = 0;
			triggerer.SetToPeriodicallyTriggerInUiThreadWhilePageShowing(() => runs++, TimeSpan.FromSeconds(3));
			triggerer.SetToPeriodicallyTriggerWhilePageShowing(() => { backgroundRuns++; return () => throw new ObjectDisposedException("pane"); }, TimeSpan.FromSeconds(1));

			// Hiding before any showing does nothing. The second showing replaces the first pair
			// of jobs; otherwise the two ticks would give four foreground runs.
			events.OnContentHiding();
			events.OnContentShowing();
			events.OnContentShowing();
			delayed.Tick();
			delayed.Tick();
			events.OnContentHiding();
			delayed.Tick();

			// The UI executer got four jobs: two foreground runs and the two continuations
			// returned by the background action. The ObjectDisposedException those continuations
			// throw must not escape the tick.
			Assert.Equal(2, runs);
			Assert.Equal(2, backgroundRuns);
			Assert.Equal(4, ui.JobCount);
			Assert.Equal(4, delayed.Jobs.Count);
			// Jobs are started in registration order, foreground first, so index 2 is the
			// foreground job of the second showing.
			Assert.Equal(TimeSpan.FromSeconds(3), delayed.Jobs[2].Period);
			// The final hiding cancels every started job, so the last tick runs nothing.
			Assert.True(delayed.Jobs.TrueForAll(job => job.IsCancelled));
		}
	}
}
