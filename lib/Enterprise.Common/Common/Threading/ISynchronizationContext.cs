namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// A thread or context in which actions are run.
	/// </summary>
	public interface ISynchronizationContext
	{
		/// <summary>
		/// Runs <paramref name="action" /> in the context and returns when it has run.
		/// </summary>
		void Send(Action action);

		/// <summary>
		/// Queues <paramref name="action" /> to the context and returns at once.
		/// </summary>
		void Post(Action action);

		/// <summary>
		/// Runs <paramref name="action" /> in the context and waits until it has run.
		/// </summary>
		void AwaitExecution(Action action);
	}
}
