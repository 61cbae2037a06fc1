/*
 * Counts each job under a lock before queuing it on the thread pool, and lowers the count and
 * pulses waiters when the job ends. Dispose waits on that lock until the count reaches zero.
 */
namespace Enterprise.Common.Threading
{
	using System;
	using System.Threading;

	/// <summary>
	/// Runs jobs on the thread pool; <see cref="Dispose" /> waits until every queued job has run.
	/// </summary>
	public sealed class ThreadPooledJobExecuter : IJobExecuter, IDisposable
	{
		private readonly object _sync = new object();
		private int _pendingJobsCount;

		public void Add(Action job)
		{
			lock (_sync)
			{
				// The count rises before queuing, so a Dispose call made after Add returns cannot
				// miss the job.
				_pendingJobsCount++;
			}

			ThreadPool.QueueUserWorkItem(_ =>
			{
				try
				{
					job();
				}
				finally
				{
					// Runs in finally, so a job that throws still lowers the count and releases
					// Dispose.
					lock (_sync)
					{
						_pendingJobsCount--;
						Monitor.PulseAll(_sync);
					}
				}
			});
		}

		public Action GetJobAwaiter(Action job)
		{
			var jobDone = new ManualResetEvent(false);
			Add(() =>
			{
				try
				{
					job();
				}
				finally
				{
					jobDone.Set();
				}
			});
			return () => jobDone.WaitOne();
		}

		public void Dispose()
		{
			lock (_sync)
			{
				while (_pendingJobsCount > 0)
				{
					Monitor.Wait(_sync);
				}
			}
		}
	}
}
