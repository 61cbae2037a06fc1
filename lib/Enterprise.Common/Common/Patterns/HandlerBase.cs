namespace Enterprise.Common.Patterns
{
	using System;

	/// <summary>
	/// Handler that handles an item only after <see cref="CanHandle" /> has accepted it.
	/// </summary>
	public abstract class HandlerBase<TItem, TResult> : IHandler<TItem, TResult>
	{
		public abstract bool CanHandle(TItem item);

		/// <summary>
		/// Throws <see cref="NotSupportedException" /> for an item that <see cref="CanHandle" /> refuses.
		/// </summary>
		public TResult Handle(TItem item)
		{
			if (!CanHandle(item))
			{
				throw new NotSupportedException(string.Format("{0} cannot handle '{1}'.", GetType().Name, item));
			}

			return GuardedHandle(item);
		}

		/// <summary>
		/// Handles an item that <see cref="CanHandle" /> has accepted.
		/// </summary>
		protected abstract TResult GuardedHandle(TItem item);
	}
}
