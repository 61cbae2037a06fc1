namespace Enterprise.Common.Logging
{
	using System;

	/// <summary>
	/// Gives the severity with which an event (a member of an events enum) is logged.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EventSeverityAttribute : Attribute
	{
		public EventSeverityAttribute(EventSeverity severity)
		{
		}
	}
}
