namespace Enterprise.Common.Threading
{
	using System;
	using System.Threading;

	/// <summary>
	/// <see cref="ISynchronizationContext" /> over the <see cref="SynchronizationContext" /> of the calling thread;
	/// with none, actions are sent in the calling thread and posted to the thread pool.
	/// </summary>
	public sealed class CurrentSynchronizationContext : ISynchronizationContext
	{
		public static readonly CurrentSynchronizationContext Instance = new CurrentSynchronizationContext();

		private CurrentSynchronizationContext()
		{
		}

		public void Send(Action action)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			if (context == null)
			{
				action();
				return;
			}

			context.Send(_ => action(), null);
		}

		public void Post(Action action)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			if (context == null)
			{
				ThreadPool.QueueUserWorkItem(_ => action());
				return;
			}

			context.Post(_ => action(), null);
		}

		public void AwaitExecution(Action action)
		{
			Send(action);
		}
	}
}
