namespace Enterprise.Configuration.Subsets.Notifications
{
	/// <summary>
	/// A notification sent as an email message.
	/// </summary>
	public interface IEmailMessageSettings : INotificationSettings
	{
		string SubjectTemplate { get; set; }
	}
}
