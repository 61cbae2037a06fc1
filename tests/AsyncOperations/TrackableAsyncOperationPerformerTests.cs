/*
 * Tests TrackableAsyncOperationPerformer against the recording facility and a RecordingNotifier.
 * The operation body runs on the job executer while the facility's run blocks until completion.
 * After that, the action the body returned runs, and then the finally action, both on the caller's
 * thread. A body that throws, or one that returns no action, has its error passed to the notifier.
 * The extension methods wrap plain actions and commands around the same flow.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.AsyncOperations
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using Enterprise.Common;
	using Enterprise.Common.Threading;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Xunit;

	public sealed class TrackableAsyncOperationPerformerTests
	{
		private static int CurrentThread => Thread.CurrentThread.ManagedThreadId;

		[Fact]
		public void BodyRunsOnTheJobExecuterThenItsActionsRunOnTheCallersThread()
		{
			var facility = new RecordingProgressReporterFacility();
			// bodyThread starts equal to caller, so the final NotEqual passes only if the body
			// really ran and recorded a different thread.
			int caller = CurrentThread, bodyThread = caller;
			Action finish = () => facility.Log.Add(CurrentThread == caller ? "finish" : "finish elsewhere");
			using (var jobs = new ThreadPooledJobExecuter())
			{
				var operation = new AsyncOperation("Testing", tracker => { bodyThread = CurrentThread; return finish; }, () => facility.Log.Add("finally"))
				{
					CancellationMode = OperationCancellationMode.Undoable,
					TotalWork = 5,
				};
				new TrackableAsyncOperationPerformer(facility, jobs, new RecordingNotifier()).Execute(operation);
			}

			var reporter = Assert.Single(facility.Reporters);
			Assert.Equal("Testing", reporter.Title);
			Assert.Equal(OperationCancellationMode.Undoable, reporter.CancellationMode);
			Assert.Equal(5, reporter.TotalWork);
			Assert.True(reporter.Disposed);
			// The blocking run ends first; only then does the body's returned action run, on the
			// caller's thread, followed by the finally action.
			Assert.Equal(new[] { "run ended", "finish", "finally" }, facility.Log);
			Assert.NotEqual(caller, bodyThread);
		}

		[Fact]
		public void ThrowingBodyHasItsExceptionPresentedAndTheFinallyActionRuns()
		{
			var facility = new RecordingProgressReporterFacility();
			var errors = new RecordingNotifier();
			var performer = new TrackableAsyncOperationPerformer(facility, new InlineExecuter(), errors);

			// The first body throws, and its finally action still runs. The second body returns
			// null instead of an action, which the performer reports as a
			// ContractViolationException; it has no finally action, hence a single "finally" in
			// the log.
			performer.Execute(new AsyncOperation("Saving", tracker => { throw new TimeoutException(); }, () => facility.Log.Add("finally")));
			performer.Execute(new AsyncOperation("Loading", tracker => null));

			Assert.IsType<TimeoutException>(errors.Errors[0]);
			Assert.IsType<ContractViolationException>(errors.Errors[1]);
			Assert.Equal(new[] { "run ended", "finally", "run ended" }, facility.Log);
		}

		[Fact]
		public void ExtensionsRunTheBodyAsATrackedOperationAndTheCommandReportsItsOutcome()
		{
			var facility = new RecordingProgressReporterFacility();
			// With the inline executer, each body runs before the facility's run blocks, which is
			// why "abort" precedes the first "run ended".
			var inline = new InlineExecuter();
			var performer = new TrackableAsyncOperationPerformer(facility, inline, new RecordingNotifier());
			var failures = new List<Exception>();
			Action finish = () => facility.Log.Add("finish");

			performer.Execute("Aborting", () => facility.Log.Add("abort"), OperationCancellationMode.NonCancelable);
			// The lambda reads the captured finish on every run, so it returns the logging action
			// while finish is set and throws once finish is null.
			IAsyncCommandExecuter command = performer.CreateAsyncCommandExecutor("Refreshing", tracker => finish ?? throw new InvalidOperationException(), inline);
			command.OperationStarted += () => facility.Log.Add("started");
			command.OperationCompleted += () => facility.Log.Add("completed");
			command.OperationFailed += failures.Add;
			command.Execute(null);
			// Clearing finish makes the second Execute the failing one.
			finish = null;
			command.Execute(null);

			Assert.Equal(OperationCancellationMode.NonCancelable, facility.Reporters[0].CancellationMode);
			Assert.Equal("Refreshing", facility.Reporters[1].Title);
			// Each command run logs "started" first. Only the successful run goes on to log
			// "finish" and "completed"; the failed run stops after "run ended" and puts its
			// exception into failures.
			Assert.Equal(new[] { "abort", "run ended", "started", "run ended", "finish", "completed", "started", "run ended" }, facility.Log);
			Assert.IsType<InvalidOperationException>(Assert.Single(failures));
		}
	}
}
