namespace Enterprise.Common.Threading
{
	using System;
	using System.Threading;

	/// <summary>
	/// Runs an action on the first call of <see cref="DoOnce" /> only, whichever thread makes it.
	/// </summary>
	public sealed class OnceDoer
	{
		private int _done;

		public void DoOnce(Action action)
		{
			if (Interlocked.Exchange(ref _done, 1) == 0)
			{
				action();
			}
		}
	}
}
