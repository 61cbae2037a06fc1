/*
 * Gives the snap-in tests a SnapInBase subclass that starts under SnapInHost, plus helpers for
 * scope nodes and message boxes. TestSnapIn overrides the factory methods to return recorders or
 * fixed objects, and implements the event log and shell launcher itself. That keeps logged lines,
 * launched links and the initialization and readiness counts readable on the instance. Start must
 * be paired with Dispose, which shuts down under the console shutdown lock and removes the
 * temporary emergency log.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.SnapIns
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using Enterprise.Common.Localizing;
	using Enterprise.Common.Logging;
	using Enterprise.Common.OnlineHelp;
	using Enterprise.Common.Threading;
	using Enterprise.Common.Ui;
	using Enterprise.Configuration.Persistence.EventHandlers;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc.HelpPresenting;
	using Enterprise.Ui.Mmc.Presentation.Logging;
	using Microsoft.ManagementConsole;
	using Xunit;

	/// <summary>Snap-ins share SnapInBase's static instance flag and the readiness signaller: their tests run one at a time.</summary>
	[CollectionDefinition(Name)]
	public sealed class SnapInHostCollection
	{
		/// <summary>
		/// Used by each Collection attribute on the snap-in test classes; the name must match
		/// exactly for them to share one collection.
		/// </summary>
		public const string Name = "Snap-in host";
	}

	/// <summary>A caller's snap-in whose services record what they are given; Dispose runs the shutdown's part that Mono can run.</summary>
	public sealed class TestSnapIn : SnapInBase, IDisposable, IEventLogLogger, IShellLauncher
	{
		/// <summary>
		/// Invariant-culture texts, shared by all instances and by other tests that need the same
		/// strings.
		/// </summary>
		public static readonly IResourceProvider Texts = new EnterpriseResourcesProviderFactory().CreateResourceProvider(CultureInfo.InvariantCulture);

		public readonly List<string> EventLog = new List<string>();
		public readonly List<string> Launched = new List<string>();
		public readonly PersistenceEvents PersistenceEvents = new PersistenceEvents();
		/// <summary>
		/// A new empty temp file per instance, deleted in Dispose.
		/// </summary>
		public readonly string EmergencyLogPath = Path.GetTempFileName();
		/// <summary>
		/// Returned by GetRootNode; the tests check that the snap-in's RootNode is this same
		/// object.
		/// </summary>
		public readonly ScopeNode Root = new ScopeNode(true);
		/// <summary>
		/// Runs inside SafeInitialize after the count goes up; a test sets it to throw to make
		/// initialization fail.
		/// </summary>
		public System.Action OnSafeInitialize = () => { };
		public int SafeInitializeCount;
		public int ConsoleInitializedCount;

		public IGuard ShutdownLock => ConsoleShutdownLock;

		/// <summary>
		/// Help links are the base address followed by the topic, launched through this instance's
		/// Launch.
		/// </summary>
		protected override IHelpPresenter HelpPresenter => new OnlineHelpPresenter(this, new OnlineHelpReferenceBuilder("https://help.example/"));

		public static TestSnapIn Start()
		{
			var snapIn = new TestSnapIn();
			// Constructs and initializes in one step; a test that needs a custom hook constructs
			// the snap-in and calls SnapInHost.Initialize itself.
			SnapInHost.Initialize(snapIn);
			return snapIn;
		}

		/// <summary>
		/// Produces the "Severity Id Category: message" lines the tests compare.
		/// </summary>
		public void Write(string message, EventSeverity severity, string category, int eventId) => EventLog.Add($"{severity} {eventId} {category}: {message}");

		public void Launch(string path) => Launched.Add(path);

		public void Dispose()
		{
			// Shutdown runs under the same shutdown lock that scope nodes are given, and only then
			// is the log file deleted.
			ConsoleShutdownLock.ExecuteGuarded(Shutdown);
			File.Delete(EmergencyLogPath);
		}

		protected override void SafeInitialize()
		{
			SafeInitializeCount++;
			OnSafeInitialize();
		}

		protected override void SignalConsoleIsInitialized() => ConsoleInitializedCount++;

		protected override StartupEmergencyLogger CreateEmergencyLogger() => new StartupEmergencyLogger(EmergencyLogPath);

		protected override MmcConsoleEventsLogger CreateMmcConsoleEventsLogger() => new MmcConsoleEventsLogger(this, Texts, "tester", "Console");

		protected override IResourceProviderFactory GetEmergencyResourceProviderFactory() => new EnterpriseResourcesProviderFactory();

		protected override IResourceProvider GetResourceProvider() => Texts;

		protected override ScopeNode GetRootNode() => Root;

		protected override PersistenceEvents GetPersistenceEvents() => PersistenceEvents;

		protected override UnhandledExceptionsHandler GetUnhandledExceptionsHandler() => throw new NotSupportedException("Needs WPF: shutdown is not run under Mono.");
	}

	/// <summary>A caller's scope node showing the Windows Forms control that the test makes.</summary>
	public sealed class ControlNode : MmcScopeNode
	{
		/// <summary>
		/// Called for each view; its result is shown, and an exception from it is handed to the
		/// error presenter.
		/// </summary>
		private readonly Func<IMmcControlHost, Control> _createControl;

		public ControlNode(IGeneralErrorPresenter errorPresenter, IGuard consoleShutdownLock, Func<IMmcControlHost, Control> createControl)
			: base(errorPresenter, consoleShutdownLock, true)
		{
			_createControl = createControl;
		}

		protected override Control CreateInnerControl(IMmcControlHost mmcControlHost) => _createControl(mmcControlHost);
	}

	/// <summary>Closes the message boxes shown on the test's thread, keeping "caption: text" of each (Mono keeps the text in msgbox_text).</summary>
	public sealed class MessageBoxCloser : IDisposable
	{
		public readonly List<string> Shown = new List<string>();
		/// <summary>
		/// A Windows Forms timer ticks on this thread's message loop, so it also fires while a
		/// modal message box is pumping messages.
		/// </summary>
		private readonly Timer _timer = new Timer { Interval = 50 };

		public MessageBoxCloser()
		{
			_timer.Tick += (sender, args) =>
			{
				// Takes only forms of this thread, and copies them with ToArray first because
				// closing a form changes OpenForms during the loop.
				foreach (var form in Application.OpenForms.Cast<Form>().Where(form => !form.InvokeRequired).ToArray())
				{
					// Reads the private msgbox_text field by reflection; where the field is
					// absent, the text part stays empty.
					var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
					Shown.Add($"{form.Text}: {text}");
					form.Close();
				}
			};
			_timer.Start();
		}

		/// <summary>
		/// Stops the timer; boxes shown after this are no longer closed.
		/// </summary>
		public void Dispose() => _timer.Dispose();
	}
}
