namespace Enterprise.Common.Patterns
{
	using System;
	using System.Linq;

	/// <summary>
	/// Handler over several handlers: the first of them, in the given order, that can handle an item handles it.
	/// </summary>
	public sealed class FirstHandlingAggregatingHandler<TItem, TResult> : IHandler<TItem, TResult>
	{
		private readonly IHandler<TItem, TResult>[] _handlers;

		public FirstHandlingAggregatingHandler(params IHandler<TItem, TResult>[] handlers)
		{
			_handlers = handlers;
		}

		public bool CanHandle(TItem item)
		{
			return _handlers.Any(handler => handler.CanHandle(item));
		}

		/// <summary>
		/// Throws <see cref="NotSupportedException" /> when no handler can handle the item.
		/// </summary>
		public TResult Handle(TItem item)
		{
			foreach (var handler in _handlers)
			{
				if (handler.CanHandle(item))
				{
					return handler.Handle(item);
				}
			}

			throw new NotSupportedException(string.Format("No handler can handle '{0}'.", item));
		}
	}
}
