namespace Enterprise.Ui.Mmc
{
	using System.Windows.Forms;

	/// <summary>
	/// <see cref="IUserNotifier" /> that shows each notification in a message box captioned with the product name.
	/// </summary>
	public sealed class UserNotifier : IUserNotifier
	{
		private readonly IDialogPresenter _dialogPresenter;
		private readonly string _productName;

		public UserNotifier(IDialogPresenter dialogPresenter, string productName)
		{
			_dialogPresenter = dialogPresenter;
			_productName = productName;
		}

		public void Notify(NotificationViewModel notification)
		{
			_dialogPresenter.ShowMessageBox(notification.Message, _productName, MessageBoxButtons.OK, notification.Icon);
		}
	}
}
