/*
 * Runs or aborts a remote scheduled task through asynchronous command executers and reports the
 * task's state. After each Run or Abort action, and on every tick of the job started by
 * StartWatching, the state is read from the operator and StateUpdating fires on the calling
 * thread. TaskStateUpdated is then queued to the UI job executer with the state captured at that
 * moment. StartWatching replaces any running job, and StopWatching cancels it.
 */
using System;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Common.Threading;
using Enterprise.Scheduling.Remote;

namespace Enterprise.Ui.Mmc.Presentation.TaskManaging
{
	public sealed class AsyncRemoteTaskOperator : IAsyncRemoteTaskOperator
	{
		private readonly int _millisecondsStateUpdatePeriod;
		private readonly AsyncCommandExecuterFactory _asyncCommandExecuterFactory;
		private readonly IRemoteTaskOperator _taskOperator;
		private readonly IDelayedJobExecuter _delayedJobExecuter;
		private readonly IUiJobExecuter _uiJobExecuter;

		public event EventHandler<TaskStateUpdatedEventArgs> TaskStateUpdated = Actions.DoNothing;
		public event Action StateUpdating = Actions.DoNothing;

		#region IAsyncRemoteTaskOperator implementation

		public IAsyncCommandExecuter Run { get; }
		public IAsyncCommandExecuter Abort { get; }

		public AsyncRemoteTaskOperator(AsyncCommandExecuterFactory asyncCommandExecuterFactory, IRemoteTaskOperator taskOperator, IDelayedJobExecuter delayedJobExecuter, IUiJobExecuter uiJobExecuter)
		{
			_asyncCommandExecuterFactory = asyncCommandExecuterFactory;
			_taskOperator = taskOperator;
			_delayedJobExecuter = delayedJobExecuter;
			_uiJobExecuter = uiJobExecuter;

			// The watch job polls the task state every 2000 ms, that is, every two seconds.
			_millisecondsStateUpdatePeriod = 2000;

			// Both executers also refresh the state after their action, so the UI reflects the
			// outcome without waiting for the next poll.
			Run = CreateAsyncExecuter(() => _taskOperator.Run());
			Abort = CreateAsyncExecuter(() => _taskOperator.Abort());
		}

		public void StartWatching()
		{
			// Cancels any earlier job first, so repeated calls never leave two polling jobs
			// running.
			StopWatching();
			_stateUpdateJob = _delayedJobExecuter.StartPeriodicJob(TimeSpan.FromMilliseconds(_millisecondsStateUpdatePeriod), RequestUpdate);
		}

		public void StopWatching()
		{
			// Before the first StartWatching call, this cancels the empty placeholder job.
			_stateUpdateJob.Cancel();
		}

		public void RequestUpdate()
		{
			// ObjectDisposedException is swallowed so a poll that reaches disposed objects ends
			// quietly; any other exception propagates.
			try
			{
				UpdateState();
			}
			// ReSharper disable EmptyGeneralCatchClause
			catch (ObjectDisposedException)
			{
			}
			// ReSharper restore EmptyGeneralCatchClause
		}
		#endregion

		private ICancelableDelayedJob _stateUpdateJob = EmptyCancelableDelayedJob.Instance;

		private IAsyncCommandExecuter CreateAsyncExecuter(Action action)
		{
			return _asyncCommandExecuterFactory.CreateAsyncCommandExecuter(() =>
			{
				action();
				UpdateState();
			});
		}

		private void UpdateState()
		{
			// The state is read here, before the UI callback is queued, so the callback reports
			// this reading even if it runs later.
			TaskState state = _taskOperator.GetState();
			StateUpdating();
			_uiJobExecuter.Add(() => TaskStateUpdated(this, new TaskStateUpdatedEventArgs(state)));
		}
	}

	public sealed class TaskStateUpdatedEventArgs : EventArgs
	{
		public TaskStateUpdatedEventArgs(TaskState state)
		{
			TaskState = state;
		}

		public TaskState TaskState { get; private set; }
	}
}
