namespace Enterprise.Common.Threading
{
	/// <summary>
	/// A job started for later or periodic running, that can be cancelled.
	/// </summary>
	public interface ICancelableDelayedJob
	{
		void Cancel();
	}
}
