namespace Enterprise.Common.Logging
{
	/// <summary>
	/// Logs the events of a component, each a member of <typeparamref name="TEvent"/> whose severity is given
	/// by its <see cref="EventSeverityAttribute"/>.
	/// </summary>
	public interface IComponentLogger<TEvent>
		where TEvent : struct
	{
		void Write(TEvent componentEvent, params object[] arguments);
	}
}
