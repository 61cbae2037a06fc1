namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Runs jobs in the user interface thread.
	/// </summary>
	public interface IUiJobExecuter : IJobExecuter
	{
		/// <summary>
		/// Runs <paramref name="job" /> in the user interface thread and waits until it has run.
		/// </summary>
		void Await(Action job);
	}
}
