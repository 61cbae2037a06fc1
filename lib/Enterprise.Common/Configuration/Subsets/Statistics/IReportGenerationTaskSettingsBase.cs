/*
 * Common part of report task settings: the email sending settings, read-only.
 */
namespace Enterprise.Configuration.Subsets.Statistics
{
	using Enterprise.Configuration.Subsets.Notifications;

	public interface IReportGenerationTaskSettingsBase
	{
		IEmailSendingSettings EmailSendingSettings { get; }
	}
}
