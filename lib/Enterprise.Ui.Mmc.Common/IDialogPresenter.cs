namespace Enterprise.Ui.Mmc
{
	using System.Windows.Forms;

	/// <summary>
	/// Shows modal dialogs and message boxes over the console.
	/// </summary>
	public interface IDialogPresenter
	{
		DialogResult ShowDialog(Form form);

		DialogResult ShowDialog(CommonDialog dialog);

		DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
	}
}
