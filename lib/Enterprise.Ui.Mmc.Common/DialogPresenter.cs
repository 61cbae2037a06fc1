/*
 * Passes each dialog, common dialog and message box request straight to the MMC console given at
 * construction and returns the console's result, with no logic of its own.
 */
namespace Enterprise.Ui.Mmc
{
	using System.Windows.Forms;
	using Microsoft.ManagementConsole;

	/// <summary>
	/// <see cref="IDialogPresenter" /> that shows dialogs through the MMC console.
	/// </summary>
	public sealed class DialogPresenter : IDialogPresenter
	{
		/// <summary>
		/// Set once in the constructor; every method forwards to it.
		/// </summary>
		private readonly Console _console;

		public DialogPresenter(Console console)
		{
			_console = console;
		}

		public DialogResult ShowDialog(Form form)
		{
			return _console.ShowDialog(form);
		}

		public DialogResult ShowDialog(CommonDialog dialog)
		{
			return _console.ShowDialog(dialog);
		}

		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return _console.ShowMessageBox(text, caption, buttons, icon);
		}
	}
}
