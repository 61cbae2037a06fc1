/*
 * Checks that a remote test runs through the trackable operation performer, whose reporter takes
 * the given title, and that the user then gets the success or failure message for the delegate's
 * result, shown with the information icon in both cases.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System.Linq;
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.Tests.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	public sealed class RemoteOperationTesterTests
	{
		[Fact]
		public void TestRunsAsATrackedOperationAndTellsTheUserItsOutcome()
		{
			var facility = new RecordingProgressReporterFacility();
			var notifier = new RecordingNotifier();
			var tester = new RemoteOperationTester(notifier, new TrackableAsyncOperationPerformer(facility, new InlineExecuter(), notifier));
			tester.TestRemoteOperation(() => true, "Testing the server", "The server answers", "The server does not answer");
			// The delegate's false result selects the last text, so the two calls yield the
			// success and failure messages in that order.
			tester.TestRemoteOperation(() => false, "Testing the server", "The server answers", "The server does not answer");

			Assert.Equal("Testing the server", facility.Reporters[0].Title);
			Assert.Equal(new[] { "The server answers", "The server does not answer" }, notifier.Notifications.Select(notification => notification.Message));
			Assert.All(notifier.Notifications, notification => Assert.Equal(MessageBoxIcon.Information, notification.Icon));
		}
	}
}
