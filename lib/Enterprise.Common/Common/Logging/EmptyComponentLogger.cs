namespace Enterprise.Common.Logging
{
	/// <summary>
	/// A component logger that logs nothing.
	/// </summary>
	public sealed class EmptyComponentLogger<TEvent> : IComponentLogger<TEvent>
		where TEvent : struct
	{
		public void Write(TEvent componentEvent, params object[] arguments)
		{
		}
	}
}
