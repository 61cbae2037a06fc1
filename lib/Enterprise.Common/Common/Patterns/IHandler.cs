namespace Enterprise.Common.Patterns
{
	/// <summary>
	/// Turns the items that it can handle into results.
	/// </summary>
	public interface IHandler<TItem, TResult>
	{
		bool CanHandle(TItem item);

		TResult Handle(TItem item);
	}
}
