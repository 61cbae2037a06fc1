/*
 * Switch for sending to extra addresses, with the address string itself.
 */
namespace Enterprise.Configuration.Subsets.Notifications
{
	public interface INotificationToAdditionalAddressesSettings
	{
		bool DoSendToAdditionalAddresses { get; set; }

		string AdditionalAddresses { get; set; }
	}
}
