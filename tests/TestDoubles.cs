/*
 * Holds the test doubles shared across the test classes: an executer that runs jobs at once, a
 * delayed executer driven by hand, and a notifier that records. Each keeps what it received in
 * public lists or counters for the asserts.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests
{
	using System;
	using System.Collections.Generic;
	using Enterprise.Common.Threading;
	using Enterprise.Common.Ui;
	using Enterprise.Ui.Mmc;

	/// <summary>Caller's executers and contexts that run every job at once on the calling thread.</summary>
	public sealed class InlineExecuter : IUiJobExecuter, ISynchronizationContext
	{
		/// <summary>
		/// Counts every job from any of the entry points, as PeriodicTriggererTests checks.
		/// </summary>
		public int JobCount { get; private set; }

		public void Add(Action job)
		{
			JobCount++;
			job();
		}

		/// <summary>
		/// The job has already run, so the returned awaiter has nothing to wait for.
		/// </summary>
		public Action GetJobAwaiter(Action job)
		{
			Add(job);
			return () => { };
		}

		public void Await(Action job) => Add(job);

		public void Send(Action action) => Add(action);

		public void Post(Action action) => Add(action);

		public void AwaitExecution(Action action) => Add(action);
	}

	/// <summary>A caller's delayed executer whose periodic jobs run when the test ticks it.</summary>
	public sealed class ManualDelayedJobExecuter : IDelayedJobExecuter
	{
		public readonly List<PeriodicJob> Jobs = new List<PeriodicJob>();

		/// <summary>
		/// Records the job without running it; it runs only when Tick is called.
		/// </summary>
		public ICancelableDelayedJob StartPeriodicJob(TimeSpan period, Action job)
		{
			var periodicJob = new PeriodicJob(period, job);
			Jobs.Add(periodicJob);
			return periodicJob;
		}

		public void Tick()
		{
			// Iterates a copy, so jobs started during a tick are kept but first run on the next
			// Tick. Cancelled jobs are skipped, not removed.
			foreach (var job in Jobs.ToArray())
			{
				if (!job.IsCancelled)
				{
					job.Job();
				}
			}
		}

		public sealed class PeriodicJob : ICancelableDelayedJob
		{
			public PeriodicJob(TimeSpan period, Action job)
			{
				Period = period;
				Job = job;
			}

			public TimeSpan Period { get; }

			public Action Job { get; }

			public bool IsCancelled { get; private set; }

			/// <summary>
			/// Only sets the flag; the job stays in Jobs so tests can check its period and
			/// cancellation.
			/// </summary>
			public void Cancel() => IsCancelled = true;
		}
	}

	/// <summary>A caller's notifier and error presenter that record what they are given.</summary>
	public sealed class RecordingNotifier : IUserNotifier, IGeneralErrorPresenter
	{
		public readonly List<NotificationViewModel> Notifications = new List<NotificationViewModel>();

		public readonly List<Exception> Errors = new List<Exception>();

		public void Notify(NotificationViewModel notification) => Notifications.Add(notification);

		public void PresentError(Exception exception) => Errors.Add(exception);
	}
}
