namespace Enterprise.Ui.Mmc
{
	using Enterprise.Common.Threading;
	using Microsoft.ManagementConsole;

	/// <summary>
	/// <see cref="IMmcControlHost" /> over an MMC result view; the control is destroyed under the console shutdown lock.
	/// </summary>
	public sealed class MmcControlHost : IMmcControlHost
	{
		private readonly ResultView _view;

		public MmcControlHost(ResultView view, IGuard consoleShutdownLock)
		{
			_view = view;
			view.Hiding += (sender, args) => Hiding();
			view.Closing += (sender, args) => consoleShutdownLock.ExecuteGuarded(() => Destroying());
		}

		public event System.Action Destroying = () => { };

		public event System.Action Hiding = () => { };

		public SelectionData SelectionData => _view.SelectionData;

		public void SelectNode(ScopeNode node)
		{
			_view.Console.SelectNode(node);
		}
	}
}
