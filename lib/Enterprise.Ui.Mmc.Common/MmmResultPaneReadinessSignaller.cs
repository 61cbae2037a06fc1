namespace Enterprise.Ui.Mmc
{
	using System;

	/// <summary>
	/// Runs the action set last when an MMC result pane gets ready.
	/// </summary>
	public static class MmmResultPaneReadinessSignaller
	{
		private static volatile Action _actionOnMmcResultPaneReady = () => { };

		public static void SetActionOnMmcResultPaneReady(Action action)
		{
			_actionOnMmcResultPaneReady = action;
		}

		public static void SignalMmcResultPaneReady()
		{
			_actionOnMmcResultPaneReady();
		}
	}
}
