namespace Enterprise.Ui.Mmc.Presentation.Helpers
{
	using System.Windows.Forms;

	/// <summary>
	/// Locks the UI by showing a form modally; <see cref="Unlock"/> closes the form. An unlock that comes
	/// before the lock keeps the form from being shown at all.
	/// </summary>
	public sealed class ModalDialogUiLocker : IUiLocker
	{
		private readonly Form _dialog;
		private bool _isUnlocked;

		public ModalDialogUiLocker(Form dialog)
		{
			_dialog = dialog;
		}

		public void Lock()
		{
			if (_isUnlocked)
				return;

			_dialog.ShowDialog();
		}

		public void Unlock()
		{
			_isUnlocked = true;

			if (_dialog.Visible)
				_dialog.Close();
		}

		public void Dispose()
		{
			_dialog.Dispose();
		}
	}
}
