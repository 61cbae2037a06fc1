namespace Enterprise.Configuration.Subsets.Notifications
{
	/// <summary>
	/// A notification that can be switched on and off, with the template of its text.
	/// </summary>
	public interface INotificationSettings
	{
		bool IsEnabled { get; set; }

		string BodyTemplate { get; set; }
	}
}
