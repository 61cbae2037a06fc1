namespace Enterprise.Ui.Mmc
{
	using System.Windows.Forms;
	using Enterprise.Common;
	using Enterprise.Common.Threading;
	using Enterprise.Common.Ui;
	using Microsoft.ManagementConsole;

	/// <summary>
	/// Scope node whose result view shows a Windows Forms control made by the derived class.
	/// </summary>
	public abstract class MmcScopeNode : ScopeNode
	{
		private readonly IGeneralErrorPresenter _errorPresenter;
		private readonly IGuard _consoleShutdownLock;

		protected MmcScopeNode(IGeneralErrorPresenter errorPresenter, IGuard consoleShutdownLock, bool hideExpandIcon)
			: base(hideExpandIcon)
		{
			_errorPresenter = errorPresenter;
			_consoleShutdownLock = consoleShutdownLock;
		}

		/// <summary>
		/// Gets or sets the help topic shown when the user asks for help on this node.
		/// </summary>
		public string HelpTopicId { get; set; }

		protected abstract Control CreateInnerControl(IMmcControlHost mmcControlHost);

		protected sealed override Control CreateResultViewControl(ResultView view)
		{
			Control control = CreateControl(new MmcControlHost(view, _consoleShutdownLock));
			MmmResultPaneReadinessSignaller.SignalMmcResultPaneReady();
			return control;
		}

		/// <summary>
		/// Creates the inner control under the console shutdown lock; when that fails, the error is presented
		/// and an empty control is shown.
		/// </summary>
		private Control CreateControl(IMmcControlHost mmcControlHost)
		{
			Control control = null;
			_consoleShutdownLock.ExecuteGuarded(
				() =>
				{
					control = ExceptionHandling.CriticalExceptionSafeHandle(
						() => CreateInnerControl(mmcControlHost),
						exception =>
						{
							_errorPresenter.PresentError(exception);
							return new Control();
						});
				});

			return control;
		}
	}
}
