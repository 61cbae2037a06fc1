namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Queue whose readers wait for an item.
	/// </summary>
	public interface IBlockingQueue<T>
	{
		void Enqueue(T item);

		/// <summary>
		/// Takes the first item, waiting for one at most <paramref name="timeout" />.
		/// </summary>
		T Dequeue(TimeSpan timeout);

		/// <summary>
		/// Drops all queued items.
		/// </summary>
		void DropQueueContent();
	}
}
