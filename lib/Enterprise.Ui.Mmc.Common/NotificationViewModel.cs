namespace Enterprise.Ui.Mmc
{
	using System.Windows.Forms;

	/// <summary>
	/// A message for the user, with the icon that tells its kind.
	/// </summary>
	public sealed class NotificationViewModel
	{
		public NotificationViewModel(MessageBoxIcon icon, string message)
		{
			Icon = icon;
			Message = message;
		}

		public MessageBoxIcon Icon { get; }

		public string Message { get; }
	}
}
