namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Runs jobs in its own thread or threads.
	/// </summary>
	public interface IJobExecuter
	{
		void Add(Action job);

		/// <summary>
		/// Queues <paramref name="job" /> and returns an action that waits until the job has run.
		/// </summary>
		Action GetJobAwaiter(Action job);
	}
}
