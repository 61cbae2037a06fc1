namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Runs jobs later or periodically.
	/// </summary>
	public interface IDelayedJobExecuter
	{
		/// <summary>
		/// Starts running <paramref name="job" /> every <paramref name="period" /> until the returned job is cancelled.
		/// </summary>
		ICancelableDelayedJob StartPeriodicJob(TimeSpan period, Action job);
	}
}
