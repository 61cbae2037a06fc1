/*
 * Additional-address notification settings, plus a flag for sending to the administrator.
 */
namespace Enterprise.Configuration.Subsets.Notifications
{
	public interface ICommonSystemEventsNotificationsSettings : INotificationToAdditionalAddressesSettings
	{
		bool DoSendToAdministrator { get; set; }
	}
}
