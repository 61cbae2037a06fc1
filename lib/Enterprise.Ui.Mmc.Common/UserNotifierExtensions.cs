/*
 * Builds a NotificationViewModel from an icon and a message and hands it to the notifier;
 * ShowError and Inform fix the icon to Error and Information.
 */
namespace Enterprise.Ui.Mmc
{
	using System.Windows.Forms;

	/// <summary>
	/// Shorthands for the kinds of notification.
	/// </summary>
	public static class UserNotifierExtensions
	{
		public static void Notify(this IUserNotifier userNotifier, MessageBoxIcon icon, string message)
		{
			userNotifier.Notify(new NotificationViewModel(icon, message));
		}

		public static void ShowError(this IUserNotifier userNotifier, string message)
		{
			userNotifier.Notify(MessageBoxIcon.Error, message);
		}

		public static void Inform(this IUserNotifier userNotifier, string message)
		{
			userNotifier.Notify(MessageBoxIcon.Information, message);
		}
	}
}
