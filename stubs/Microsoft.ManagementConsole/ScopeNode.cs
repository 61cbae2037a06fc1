// Stand-in for the MMC SDK, written from this library's calls: a node of the console's scope tree.
namespace Microsoft.ManagementConsole
{
	using System.Windows.Forms;

	/// <summary>
	/// Node of the scope tree; the console refreshes it and asks it for the control of its result view.
	/// </summary>
	public class ScopeNode
	{
		/// <param name="hideExpandIcon">Whether the console shows no expand icon; this stand-in draws no tree.</param>
		public ScopeNode(bool hideExpandIcon)
		{
		}

		/// <summary>
		/// Gets the actions the console shows for this node.
		/// </summary>
		public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();

		protected virtual void OnRefresh(AsyncStatus status)
		{
		}

		/// <summary>
		/// Returns the control shown in <paramref name="view" />; null when the node has no result view.
		/// </summary>
		protected virtual Control CreateResultViewControl(ResultView view)
		{
			return null;
		}

		internal void RunRefresh(AsyncStatus status)
		{
			OnRefresh(status);
		}

		internal Control RunCreateResultViewControl(ResultView view)
		{
			return CreateResultViewControl(view);
		}
	}
}
