namespace Enterprise.Configuration.Subsets.Notifications
{
	using Enterprise.Configuration.Validation;

	public interface ICommonLicenseNotificationsSettings : ICommonSystemEventsNotificationsSettings
	{
		/// <summary>
		/// How many days before the licence expires the notification is sent.
		/// </summary>
		[IntRangeValidator(1, 365)]
		int ExpirationDays { get; set; }
	}
}
