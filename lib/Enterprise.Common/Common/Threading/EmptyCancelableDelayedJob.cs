namespace Enterprise.Common.Threading
{
	/// <summary>
	/// A job that is never run; cancelling it does nothing. Stands for "no job started yet".
	/// </summary>
	public sealed class EmptyCancelableDelayedJob : ICancelableDelayedJob
	{
		public static readonly EmptyCancelableDelayedJob Instance = new EmptyCancelableDelayedJob();

		private EmptyCancelableDelayedJob()
		{
		}

		public void Cancel()
		{
		}
	}
}
