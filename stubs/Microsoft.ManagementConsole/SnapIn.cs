// Stand-in for the MMC SDK, written from this library's calls: a snap-in loaded by the console.
namespace Microsoft.ManagementConsole
{
	/// <summary>
	/// Base of a snap-in; the console (here <see cref="SnapInHost" />) calls its On* members.
	/// </summary>
	public abstract class SnapIn
	{
		protected SnapIn()
		{
			Console = new Console();
		}

		/// <summary>
		/// Gets the console that hosts this snap-in.
		/// </summary>
		public Console Console { get; }

		/// <summary>
		/// Gets or sets the root of the snap-in's scope tree.
		/// </summary>
		public ScopeNode RootNode { get; protected set; }

		/// <summary>
		/// Gets or sets the action the console calls with the selected node when the user asks for help.
		/// </summary>
		public System.Action<object> HelpTopicCallback { get; set; }

		protected virtual void OnInitialize()
		{
		}

		/// <summary>
		/// Called when the snap-in is added to a console; returning false cancels the adding.
		/// </summary>
		protected virtual bool OnShowInitializationWizard()
		{
			return true;
		}

		protected virtual void OnLoadCustomData(AsyncStatus status, byte[] persistenceData)
		{
		}

		/// <summary>
		/// Returns the data the console saves for this snap-in; null when there is none.
		/// </summary>
		protected virtual byte[] OnSaveCustomData(SyncStatus status)
		{
			return null;
		}

		protected virtual void OnShutdown(AsyncStatus status)
		{
		}

		internal void RunInitialize()
		{
			OnInitialize();
		}

		internal bool RunShowInitializationWizard()
		{
			return OnShowInitializationWizard();
		}

		internal void RunLoadCustomData(AsyncStatus status, byte[] persistenceData)
		{
			OnLoadCustomData(status, persistenceData);
		}

		internal byte[] RunSaveCustomData(SyncStatus status)
		{
			return OnSaveCustomData(status);
		}

		internal void RunShutdown(AsyncStatus status)
		{
			OnShutdown(status);
		}
	}
}
