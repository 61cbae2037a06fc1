// Example: a caller's tiny snap-in on SnapInBase, loaded by the MMC stand-in, switching diagnostic logging twice.
namespace Example
{
	using System.Globalization;
	using System.IO;
	using Enterprise.Common.Localizing;
	using Enterprise.Common.Logging;
	using Enterprise.Configuration;
	using Enterprise.Configuration.Persistence.EventHandlers;
	using Enterprise.Configuration.Subsets.Ui.Mmc.Presentation;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc.HelpPresenting;
	using Enterprise.Ui.Mmc.Presentation;
	using Enterprise.Ui.Mmc.Presentation.Commands;
	using Enterprise.Ui.Mmc.Presentation.Logging;
	using Enterprise.Ui.Mmc.Presentation.MmcActions;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Microsoft.ManagementConsole;

	/// <summary>
	/// Implements IEventLogLogger as well as SnapInBase so that it can pass itself to
	/// MmcConsoleEventsLogger, which sends its event-log writes to Write.
	/// </summary>
	public sealed class ExampleSnapIn : SnapInBase, IEventLogLogger
	{
		/// <summary>
		/// One resource provider with the invariant culture, shared by GetResourceProvider, the
		/// console events logger and the logging command.
		/// </summary>
		private readonly IResourceProvider _texts = new EnterpriseResourcesProviderFactory().CreateResourceProvider(CultureInfo.InvariantCulture);
		/// <summary>
		/// SafeInitialize fills this node's ActionsPaneItems, and GetRootNode hands the same node
		/// to the base class.
		/// </summary>
		private readonly ScopeNode _root = new ScopeNode(true);
		/// <summary>
		/// Public so that Main can read Diagnostics after each trigger; the logging command loads
		/// and saves through it.
		/// </summary>
		public readonly Settings Settings = new Settings();

		public static void Main()
		{
			var snapIn = new ExampleSnapIn();
			// The actions pane items are read only after Initialize has loaded the snap-in.
			SnapInHost.Initialize(snapIn);
			var items = snapIn.RootNode.ActionsPaneItems;
			foreach (ActionsPaneExtendedItem item in items)
			{
				System.Console.WriteLine($"actions pane: {item.DisplayName}");
			}

			// Triggers items[1], the logging command's action, twice; after each trigger it prints
			// the saved flag and the action's current display name.
			for (var i = 1; i <= 2; i++)
			{
				SnapInHost.Trigger((Action)items[1]);
				System.Console.WriteLine($"triggered {i}: diagnostics saved as {snapIn.Settings.Diagnostics}, action now '{((Action)items[1]).DisplayName}'");
			}
		}

		/// <summary>
		/// Prints only the message; severity, category and event ID are dropped.
		/// </summary>
		public void Write(string message, EventSeverity severity, string category, int eventId) => System.Console.WriteLine($"event log: {message}");

		protected override IHelpPresenter HelpPresenter => null; // no help topics here

		/// <summary>
		/// The view-model order, Refresh first and the logging action second, fixes the index 1
		/// that Main triggers; Refresh's command does nothing.
		/// </summary>
		protected override void SafeInitialize() => new MmcActionsPane
		{
			View = _root.ActionsPaneItems,
			ViewModel = { new MmcAction { DisplayName = "Refresh", Command = new CommandSkeleton(() => { }) }, new LoggerManagingCommand(_texts, Settings).Action }
		};

		/// <summary>
		/// Writes to Example.log in the user's temp directory.
		/// </summary>
		protected override StartupEmergencyLogger CreateEmergencyLogger() => new StartupEmergencyLogger(Path.Combine(Path.GetTempPath(), "Example.log"));

		protected override MmcConsoleEventsLogger CreateMmcConsoleEventsLogger() => new MmcConsoleEventsLogger(this, _texts, System.Environment.UserName, "Console");

		protected override IResourceProviderFactory GetEmergencyResourceProviderFactory() => new EnterpriseResourcesProviderFactory();

		protected override IResourceProvider GetResourceProvider() => _texts;

		protected override ScopeNode GetRootNode() => _root;

		protected override PersistenceEvents GetPersistenceEvents() => new PersistenceEvents();

		protected override UnhandledExceptionsHandler GetUnhandledExceptionsHandler() => null; // not shut down: Mono lacks Dispatcher.BeginInvokeShutdown
	}

	/// <summary>The caller's configuration: only the diagnostic logging setting.</summary>
	public sealed class Settings : IConfigurationManager, IMmcLoggerSubset
	{
		/// <summary>
		/// The stored value: Load copies it into a new object's Enabled, and Save writes Enabled
		/// back into it.
		/// </summary>
		public bool Diagnostics;

		public bool Enabled { get; set; }

		/// <summary>
		/// Always builds a new Settings and casts it to T, whatever T is asked for; a T that
		/// Settings cannot be cast to throws InvalidCastException.
		/// </summary>
		public T Load<T>() where T : class => (T)(object)new Settings { Enabled = Diagnostics };

		/// <summary>
		/// Casts the subset to IMmcLoggerSubset, so a subset of any other type throws
		/// InvalidCastException.
		/// </summary>
		public void Save<T>(T subset) where T : class => Diagnostics = ((IMmcLoggerSubset)subset).Enabled;
	}
}
