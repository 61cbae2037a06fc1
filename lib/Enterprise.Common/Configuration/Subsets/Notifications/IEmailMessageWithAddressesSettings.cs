namespace Enterprise.Configuration.Subsets.Notifications
{
	/// <summary>
	/// An email message sent to the addresses that it holds.
	/// </summary>
	public interface IEmailMessageWithAddressesSettings : IEmailMessageSettings
	{
		string AdditionalAddresses { get; set; }
	}
}
