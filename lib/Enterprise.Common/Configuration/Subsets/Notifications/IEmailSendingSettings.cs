/*
 * Three settable values: two recipient switches and the additional address string.
 */
namespace Enterprise.Configuration.Subsets.Notifications
{
	public interface IEmailSendingSettings
	{
		bool SendToAdministrator { get; set; }

		bool SendToAdditionalEmailAddresses { get; set; }

		string AdditionalEmailAddresses { get; set; }
	}
}
