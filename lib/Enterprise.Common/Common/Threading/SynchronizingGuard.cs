namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// <see cref="IGuard" /> that runs guarded actions one at a time under a lock.
	/// </summary>
	public sealed class SynchronizingGuard : IGuard
	{
		private readonly object _sync = new object();

		public void ExecuteGuarded(Action action)
		{
			lock (_sync)
			{
				action();
			}
		}
	}
}
