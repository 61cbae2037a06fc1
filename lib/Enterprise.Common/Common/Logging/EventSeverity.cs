/*
 * The severities with which component events are logged, as named by EventSeverityAttribute.
 */
namespace Enterprise.Common.Logging
{
	public enum EventSeverity
	{
		Error,
		Information,
		FailureAudit
	}
}
