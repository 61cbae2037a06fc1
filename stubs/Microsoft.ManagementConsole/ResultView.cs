// Stand-in for the MMC SDK, written from this library's calls: the result pane view of a scope node.
namespace Microsoft.ManagementConsole
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Result view of a scope node, holding the control the node created for it.
	/// </summary>
	public sealed class ResultView
	{
		internal ResultView(Console console)
		{
			Console = console;
		}

		public Console Console { get; }

		public SelectionData SelectionData { get; } = new SelectionData();

		/// <summary>
		/// Gets the control shown in the view; null when the node has none.
		/// </summary>
		public Control Control { get; internal set; }

		/// <summary>
		/// Occurs when the console hides the view, e.g. because another node is shown.
		/// </summary>
		public event EventHandler Hiding;

		/// <summary>
		/// Occurs when the console closes the view, before it destroys the control.
		/// </summary>
		public event EventHandler Closing;

		internal void RaiseHiding()
		{
			Hiding?.Invoke(this, EventArgs.Empty);
		}

		internal void Close()
		{
			Closing?.Invoke(this, EventArgs.Empty);
			Control?.Dispose();
		}
	}
}
