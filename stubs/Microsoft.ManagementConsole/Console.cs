// Stand-in for the MMC SDK, written from this library's calls: the console that owns the scope tree selection and modal dialogs.
namespace Microsoft.ManagementConsole
{
	using System.Windows.Forms;

	/// <summary>
	/// The console a snap-in runs in.
	/// </summary>
	public sealed class Console
	{
		internal Console()
		{
		}

		/// <summary>
		/// Gets the scope node selected in the console, or null.
		/// </summary>
		public ScopeNode SelectedNode { get; private set; }

		public void SelectNode(ScopeNode node)
		{
			SelectedNode = node;
		}

		public DialogResult ShowDialog(Form form)
		{
			return form.ShowDialog();
		}

		public DialogResult ShowDialog(CommonDialog dialog)
		{
			return dialog.ShowDialog();
		}

		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}
	}
}
