/*
 * Checks that a wrapped command runs on the job executer's thread and is disabled while it runs,
 * with its events in order. Also checks that a failure reaches both OperationFailed and the
 * notifier as the same exception, and that enablement follows the wrapped command.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.AsyncOperations
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using Enterprise.Common.Threading;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.Commands;
	using Xunit;

	public sealed class AsyncCommandExecuterTests
	{
		/// <summary>
		/// Bounds the command's wait, so a missing release cannot block the test for more than 10
		/// seconds.
		/// </summary>
		private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

		[Fact]
		public void CommandRunsOnTheJobExecuterAndIsDisabledWhileItRuns()
		{
			var ui = new InlineExecuter();
			var log = new List<string>();
			var release = new ManualResetEvent(false);
			int testThread = Thread.CurrentThread.ManagedThreadId, commandThread = testThread;
			IAsyncCommandExecuter executer;
			// The assertions after this block expect the command to have finished by the time the
			// job executer is disposed.
			using (var jobs = new ThreadPooledJobExecuter())
			{
				executer = new AsyncCommandExecuterFactory(new RecordingNotifier(), jobs, ui).CreateAsyncCommandExecuter(() =>
				{
					commandThread = Thread.CurrentThread.ManagedThreadId;
					release.WaitOne(Timeout);
				});
				executer.OperationStarted += () => log.Add("started");
				executer.OperationCompleted += () => log.Add("completed");
				executer.CanExecuteChanged += (sender, args) => log.Add("changed");

				executer.Execute(null);
				// Checked while the command is still blocked on the event.
				Assert.False(executer.CanExecute(null));
				release.Set();
			}

			// Disabled on start, then started, re-enabled, completed.
			Assert.Equal(new[] { "changed", "started", "changed", "completed" }, log);
			Assert.True(executer.CanExecute(null));
			Assert.NotEqual(testThread, commandThread);
			Assert.Equal(1, ui.JobCount);
		}

		[Fact]
		public void FailureIsPresentedAndTheWrappedCommandDecidesWhenItCanRunAgain()
		{
			var errors = new RecordingNotifier();
			var inline = new InlineExecuter();
			var failures = new List<Exception>();
			int runs = 0, changes = 0;
			bool enabled = true;
			var command = new CommandSkeleton(() => { if (++runs == 1) { throw new InvalidOperationException("remote failure"); } }, () => enabled);
			// One inline executer serves as both job and UI executer, so each Execute runs to its
			// end on the test thread.
			IAsyncCommandExecuter executer = new AsyncCommandExecuterFactory(errors, inline, inline).CreateAsyncCommandExecuter(command);
			executer.OperationFailed += failures.Add;

			// The first run throws; runs is 1.
			executer.Execute(null);
			enabled = false;
			// Subscribed only now, so changes from the first Execute are not counted.
			executer.CanExecuteChanged += (sender, args) => changes++;
			// Forwarded by the executer: changes becomes 1.
			command.RaiseCanExecuteChanged();
			// The wrapped command is disabled, so nothing runs and changes stays 1.
			executer.Execute(null);
			enabled = true;
			// Runs the second time: runs becomes 2, and the disable and re-enable bring changes to
			// 3.
			executer.Execute(null);

			Assert.Equal(2, runs);
			Assert.Equal(3, changes);
			Assert.Equal("remote failure", Assert.Single(failures).Message);
			Assert.Same(failures[0], Assert.Single(errors.Errors));
		}
	}
}
