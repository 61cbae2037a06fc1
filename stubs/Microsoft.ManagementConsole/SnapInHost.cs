// Stand-in for the MMC SDK, written from this library's calls: the calls by which a host drives a snap-in as MMC does.
namespace Microsoft.ManagementConsole
{
	using System;

	/// <summary>
	/// Drives snap-ins, nodes and actions the way the console does.
	/// </summary>
	public static class SnapInHost
	{
		public static void Initialize(SnapIn snapIn)
		{
			snapIn.RunInitialize();
		}

		/// <summary>
		/// Asks the snap-in for its initialization wizard; false means the snap-in is not added.
		/// </summary>
		public static bool ShowInitializationWizard(SnapIn snapIn)
		{
			return snapIn.RunShowInitializationWizard();
		}

		public static AsyncStatus LoadCustomData(SnapIn snapIn, byte[] persistenceData)
		{
			var status = new AsyncStatus();
			snapIn.RunLoadCustomData(status, persistenceData);
			status.CompleteUnlessManual();
			return status;
		}

		public static byte[] SaveCustomData(SnapIn snapIn)
		{
			return snapIn.RunSaveCustomData(new SyncStatus());
		}

		public static AsyncStatus Shutdown(SnapIn snapIn)
		{
			var status = new AsyncStatus();
			snapIn.RunShutdown(status);
			status.CompleteUnlessManual();
			return status;
		}

		public static AsyncStatus Refresh(ScopeNode node)
		{
			var status = new AsyncStatus();
			node.RunRefresh(status);
			status.CompleteUnlessManual();
			return status;
		}

		/// <summary>
		/// Selects <paramref name="node" /> in the snap-in's console and creates its result view.
		/// </summary>
		public static ResultView ShowView(SnapIn snapIn, ScopeNode node)
		{
			snapIn.Console.SelectNode(node);
			var view = new ResultView(snapIn.Console);
			view.Control = node.RunCreateResultViewControl(view);
			return view;
		}

		public static void HideView(ResultView view)
		{
			view.RaiseHiding();
		}

		/// <summary>
		/// Closes the view and destroys its control.
		/// </summary>
		public static void CloseView(ResultView view)
		{
			view.Close();
		}

		/// <summary>
		/// Triggers the action as a user click does; a disabled action cannot be triggered.
		/// </summary>
		public static void Trigger(Action action)
		{
			if (!action.Enabled)
			{
				throw new InvalidOperationException("A disabled action cannot be triggered.");
			}

			action.RaiseTriggered();
		}

		/// <summary>
		/// Asks the snap-in for help on the node selected in its console.
		/// </summary>
		public static void ShowHelp(SnapIn snapIn)
		{
			snapIn.HelpTopicCallback?.Invoke(snapIn.Console.SelectedNode);
		}
	}
}
