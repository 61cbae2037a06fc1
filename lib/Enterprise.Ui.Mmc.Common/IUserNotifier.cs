namespace Enterprise.Ui.Mmc
{
	/// <summary>
	/// Tells the user about an event.
	/// </summary>
	public interface IUserNotifier
	{
		void Notify(NotificationViewModel notification);
	}
}
