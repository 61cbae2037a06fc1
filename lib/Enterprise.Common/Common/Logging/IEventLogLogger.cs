/*
 * Logs a message together with its severity, category and numeric event id.
 */
namespace Enterprise.Common.Logging
{
	public interface IEventLogLogger
	{
		void Write(string message, EventSeverity severity, string category, int eventId);
	}
}
