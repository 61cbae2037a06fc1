namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Queue that drops every item; for producers that have no consumer.
	/// </summary>
	public sealed class EmptyQueue<T> : IBlockingQueue<T>
	{
		public void Enqueue(T item)
		{
		}

		/// <summary>
		/// Throws <see cref="TimeoutException" /> at once, since no item ever comes.
		/// </summary>
		public T Dequeue(TimeSpan timeout)
		{
			throw new TimeoutException("The queue drops all items.");
		}

		public void DropQueueContent()
		{
		}
	}
}
