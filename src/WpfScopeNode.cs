/*
 * MMC scope node whose result panes are WPF content. Each inner control MMC requests gets a new
 * pane from CreateResultPane, which is tracked in a synchronized list and wrapped in the
 * focus-workaround ElementHost. Refreshing the node refreshes every tracked pane. Destroying a
 * control host disposes its pane and untracks it, and Dispose disposes whatever remains.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Windows.Forms;
	using Enterprise.Common.Ui;
	using Enterprise.Common.Threading;
	using Enterprise.Common.Threading.SynchronizedCollections;
	using Microsoft.ManagementConsole;
	using WpfBugWalkaround;

	[Concurrent]
	public abstract class WpfScopeNode : MmcScopeNode, IDisposable
	{
		private readonly SynchronizedList<IResultPane> _createdResultPanes = new SynchronizedList<IResultPane>();

		protected abstract IResultPane CreateResultPane(IMmcControlHost mmcControlHost);

		protected WpfScopeNode(IGeneralErrorPresenter errorPresenter, IGuard productConsoleShutdownLock, bool hideExpandIcon = true)
			: base(errorPresenter, productConsoleShutdownLock, hideExpandIcon)
		{
		}

		public virtual void Dispose()
		{
			foreach (var createdResultPane in _createdResultPanes)
			{
				createdResultPane.Dispose();
			}

			_createdResultPanes.Clear();
		}

		protected override sealed void OnRefresh(AsyncStatus status)
		{
			// The base refresh runs before each tracked pane is refreshed.
			base.OnRefresh(status);
			foreach (var createdResultPane in _createdResultPanes)
			{
				createdResultPane.Refresh();
			}
		}

		protected override sealed Control CreateInnerControl(IMmcControlHost mmcControlHost)
		{
			var resultPane = CreateResultPane(mmcControlHost);
			_createdResultPanes.Add(resultPane);

			var result = new WpfFocusBugWalkaroundElementHost(resultPane.Pane);

			// On destruction the element host is disposed before its pane, and the pane is then
			// removed so later refreshes and Dispose skip it.
			mmcControlHost.Destroying += () =>
			{
				result.Dispose();
				resultPane.Dispose();

				_createdResultPanes.Remove(resultPane);
			};

			return result;
		}
	}
}
