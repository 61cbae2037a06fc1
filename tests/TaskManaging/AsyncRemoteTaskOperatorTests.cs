/*
 * Checks AsyncRemoteTaskOperator in two ways. Running and aborting call the remote operator off
 * the test's thread and report the new state; watching polls the state on a timer until stopped. A
 * fake remote operator records call threads and the state, and can be made to throw when the state
 * is read.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.TaskManaging
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using Enterprise.Common.Threading;
	using Enterprise.Scheduling.Remote;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.TaskManaging;
	using Xunit;

	public sealed class AsyncRemoteTaskOperatorTests
	{
		/// <summary>
		/// Upper bound for each wait on a pool-thread update, so a missed update fails the test
		/// rather than hanging it.
		/// </summary>
		private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

		private sealed class RemoteTaskOperator : IRemoteTaskOperator
		{
			public readonly List<int> CallThreads = new List<int>();

			public TaskState State;

			public Exception StateError;

			public void Run() => Call(TaskState.Running);

			public void Abort() => Call(TaskState.NotRunning);

			/// <summary>
			/// Throws StateError when it is set, to make state reads fail.
			/// </summary>
			public TaskState GetState() => StateError == null ? State : throw StateError;

			private void Call(TaskState state)
			{
				// The recorded thread ids let the test show that no call ran on the test's thread.
				CallThreads.Add(Thread.CurrentThread.ManagedThreadId);
				State = state;
			}
		}

		[Fact]
		public void RunAndAbortCallTheOperatorOffTheUiThreadAndReportTheNewState()
		{
			var remote = new RemoteTaskOperator();
			var log = new List<string>();
			var updated = new AutoResetEvent(false);
			using (var jobs = new ThreadPooledJobExecuter())
			{
				var ui = new InlineExecuter();
				// Commands run on the thread pool; UI updates run inline on whichever thread
				// reaches them.
				var factory = new AsyncCommandExecuterFactory(new RecordingNotifier(), jobs, ui);
				var taskOperator = new AsyncRemoteTaskOperator(factory, remote, new ManualDelayedJobExecuter(), ui);
				taskOperator.StateUpdating += () => log.Add("updating");
				// Each update is signalled, so the test waits for Run's update before calling
				// Abort.
				taskOperator.TaskStateUpdated += (sender, args) =>
				{
					log.Add(args.TaskState.ToString());
					updated.Set();
				};

				taskOperator.Run.Execute(null);
				Assert.True(updated.WaitOne(Timeout));
				taskOperator.Abort.Execute(null);
				Assert.True(updated.WaitOne(Timeout));
				// A third call through a plain command executer, counted among the three recorded
				// threads.
				factory.CreateAsyncCommandExecuter(new RemoteTaskOperatorCommand(remote)).Execute(null);
			}

			// Each command raises StateUpdating before its new state is reported.
			Assert.Equal(new[] { "updating", "Running", "updating", "NotRunning" }, log);
			Assert.Equal(3, remote.CallThreads.Count);
			Assert.DoesNotContain(Thread.CurrentThread.ManagedThreadId, remote.CallThreads);
		}

		[Fact]
		public void WatchingPollsTheStateUntilStoppedOrRestarted()
		{
			var remote = new RemoteTaskOperator { State = TaskState.Running };
			var delayed = new ManualDelayedJobExecuter();
			var ui = new InlineExecuter();
			var states = new List<TaskState>();
			// With the inline executer for both jobs and UI, every poll and update runs at once on
			// Tick.
			var taskOperator = new AsyncRemoteTaskOperator(new AsyncCommandExecuterFactory(new RecordingNotifier(), ui, ui), remote, delayed, ui);
			taskOperator.TaskStateUpdated += (sender, args) => states.Add(args.TaskState);

			// Trace: stopping before starting does nothing, and the first tick reports Running.
			// Restarting cancels the first poll job, so the second tick adds one Running, not two.
			// After stopping, the tick runs nothing.
			taskOperator.StopWatching();
			taskOperator.StartWatching();
			delayed.Tick();
			taskOperator.StartWatching();
			delayed.Tick();
			taskOperator.StopWatching();
			delayed.Tick();
			// With reads failing, RequestUpdate adds no state, and its ObjectDisposedException
			// must not reach the test.
			remote.StateError = new ObjectDisposedException("proxy");
			taskOperator.RequestUpdate();

			Assert.Equal(new List<TaskState> { TaskState.Running, TaskState.Running }, states);
			Assert.Equal(2, delayed.Jobs.Count);
			// The poll period is two seconds.
			Assert.Equal(TimeSpan.FromSeconds(2), delayed.Jobs[0].Period);
			Assert.True(delayed.Jobs.TrueForAll(job => job.IsCancelled));
		}
	}
}
