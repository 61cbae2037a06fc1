/*
 * Logs a component's messages at a given severity, and logs its exceptions.
 */
namespace Enterprise.Common.Logging
{
	using System;

	public interface IComponentLogger
	{
		void Write(EventSeverity severity, string message);

		void WriteException(Exception exception);
	}
}
