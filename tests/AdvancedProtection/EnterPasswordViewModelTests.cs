/*
 * Checks that a wrong password brings one error notification and leaves the view model
 * unauthenticated without calling its callback. It then checks that the right password
 * authenticates and calls the callback once, with no further notification.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.AdvancedProtection
{
	using System.Windows.Forms;
	using Enterprise.Configuration.Subsets.AdvancedProtection;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc.Presentation.AdvancedProtection;
	using Xunit;

	public sealed class EnterPasswordViewModelTests
	{
		/// <summary>The caller's advanced-protection settings, holding the password "secret".</summary>
		private sealed class Settings : IAdvancedProtectionSubset
		{
			public string PasswordHash => "K7rIL0yjg+FK4fKpouKWlk8m3f9xPm91vo/av/Xudys=";
		}

		[Fact]
		public void WrongPasswordNotifiesAndStaysLockedTheRightOneAuthenticates()
		{
			var notifier = new RecordingNotifier();
			int authenticated = 0;
			// The callback only counts how often authentication is reported.
			var viewModel = new EnterPasswordViewModel(() => authenticated++, new Settings(), notifier,
				new EnterpriseResourcesProviderFactory().CreateResourceProvider("en-US"));

			// The case differs from the right password, so the test needs the comparison to be
			// case-sensitive.
			viewModel.PasswordChanged.Execute("Secret");
			viewModel.Confirm.Execute(null);

			var notification = Assert.Single(notifier.Notifications);
			Assert.Equal(("The password is incorrect.", MessageBoxIcon.Error), (notification.Message, notification.Icon));
			Assert.False(viewModel.IsAuthenticated);
			Assert.Equal(0, authenticated);

			viewModel.PasswordChanged.Execute("secret");
			viewModel.Confirm.Execute(null);

			Assert.True(viewModel.IsAuthenticated);
			Assert.Equal(1, authenticated);
			// Still one notification, so the right password notified nothing.
			Assert.Single(notifier.Notifications);
		}
	}
}
