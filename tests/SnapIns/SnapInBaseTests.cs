/*
 * Exercises SnapInBase's startup: logging the opening, custom data, the one-instance rule, failed
 * initialization and help. Each test starts TestSnapIn through SnapInHost and disposes it at the
 * end. Message boxes are closed and captured by MessageBoxCloser.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.SnapIns
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using Enterprise.Common.Localizing;
	using Microsoft.ManagementConsole;
	using Xunit;

	[Collection(SnapInHostCollection.Name)]
	public sealed class SnapInBaseTests
	{
		[Fact]
		public void LoadedSnapInInitializesLogsOpeningAndKeepsNoCustomData()
		{
			using (var snapIn = TestSnapIn.Start())
			{
				var loadings = 0;
				snapIn.PersistenceEvents.Loading += () => loadings++;

				Assert.Equal(1, snapIn.SafeInitializeCount);
				// Severity, event id and category come from TestSnapIn.Write; "tester" is the user
				// name its console events logger is given.
				Assert.Equal(new[] { "Information 11010 Console: The management console was opened by tester." }, snapIn.EventLog);
				Assert.Same(snapIn.Root, snapIn.RootNode);
				// Nothing is saved. Loading an empty array completes at once and raises Loading
				// once, counted by the handler attached after Start.
				Assert.Empty(SnapInHost.SaveCustomData(snapIn));
				Assert.True(SnapInHost.LoadCustomData(snapIn, new byte[0]).IsCompleted);
				Assert.Equal(1, loadings);
			}
		}

		[Fact]
		public void SecondInstanceDoesNotInitializeAndItsWizardSaysAnotherConsoleIsOpen()
		{
			using (var first = TestSnapIn.Start())
			using (var second = TestSnapIn.Start())
			using (var boxes = new MessageBoxCloser())
			{
				Assert.Equal(0, second.SafeInitializeCount);
				Assert.Null(second.RootNode);
				// The second instance's wizard refuses and shows one message box with caption and
				// text. The first instance's wizard still succeeds.
				Assert.False(SnapInHost.ShowInitializationWizard(second));
				Assert.Equal(new[] { "Enterprise: The management console is already open. Only one instance can run at a time." }, boxes.Shown);
				Assert.True(SnapInHost.ShowInitializationWizard(first));
			}
		}

		[Fact]
		public void FailedInitializationIsLoggedPresentedAndRethrownSafeForMmc()
		{
			// The default resource provider is kept before the failing start and put back
			// afterwards, so the next start begins with the same texts.
			var defaultTexts = ResourceProvider.Default;
			using (var snapIn = new TestSnapIn { OnSafeInitialize = () => throw new InvalidOperationException("settings are missing") })
			using (var boxes = new MessageBoxCloser())
			{
				// The initialization error comes back wrapped in MmcSerializationSafeException,
				// whose message keeps the original text. The same text reaches the emergency log
				// file.
				var thrown = Assert.Throws<MmcSerializationSafeException>(() => SnapInHost.Initialize(snapIn));

				Assert.Contains("settings are missing", thrown.Message);
				Assert.Contains("settings are missing", File.ReadAllText(snapIn.EmergencyLogPath));
				Assert.StartsWith(
					"Enterprise: The product files are damaged; the console cannot start." + Environment.NewLine + Environment.NewLine + "Reinstall the product.",
					Assert.Single(boxes.Shown));
				Assert.Null(snapIn.RootNode);
			}

			ResourceProvider.Default = defaultTexts;
			using (var next = TestSnapIn.Start())
			{
				// After the failed instance is disposed, a new one initializes normally.
				Assert.Equal(1, next.SafeInitializeCount);
			}
		}

		[Fact]
		public void HelpOnTheSelectedScopeNodeOpensItsOnlineTopic()
		{
			using (var snapIn = TestSnapIn.Start())
			{
				var node = new ControlNode(new RecordingNotifier(), snapIn.ShutdownLock, host => new Control()) { HelpTopicId = "connected servers" };
				// Help with no scope node shown launches nothing. Once a node is shown, its topic
				// id is escaped (a space becomes %20) and appended to the base address.
				SnapInHost.ShowHelp(snapIn);
				SnapInHost.ShowView(snapIn, node);
				SnapInHost.ShowHelp(snapIn);

				Assert.Equal(new[] { "https://help.example/connected%20servers" }, snapIn.Launched);
			}
		}
	}
}
