/*
 * Tests the silenceable wrappers around error, notification and confirmation prompts, and the
 * user-name picker built on a directory object picker. Silent mode is switched on partway through,
 * so one recorder sees what passes before it and nothing of what is dropped after.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.InputServices
{
	using System;
	using System.Collections.Generic;
	using Enterprise.Common.Interop.Interfaces;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.InputServices;
	using Enterprise.Ui.Mmc.Presentation.Tests.Dialogs;
	using Xunit;

	public sealed class InputServicesTests
	{
		/// <summary>The caller's object picker.</summary>
		private sealed class Picker : IAdObjectPicker
		{
			/// <summary>
			/// Starts empty, so the first request sees no selection. The test then swaps in one
			/// selected user.
			/// </summary>
			public ObjectSelection[] Picked = new ObjectSelection[0];

			public IList<ObjectSelection> PickObjects(bool allowSecurityGroups, bool allowDistributionGroups, bool allowMultipleSelection) => Picked;

			public string PickComputer() => null;
		}

		[Fact]
		public void CallsPassUntilSilentAndASilentConfirmationAnswersYesWithoutAsking()
		{
			var inner = new RecordingNotifier();
			var errorPresenter = new SilentableErrorPresenter(inner);
			var notifier = new SilentableUserNotifier(inner);
			var dialogPresenter = new RecordingDialogPresenter();
			var confirmation = new SilentableConfirmationRequester(dialogPresenter,
				new EnterpriseResourcesProviderFactory().CreateResourceProvider("en-US"));
			int confirmed = 0;

			errorPresenter.PresentError(new InvalidOperationException("shown"));
			notifier.Inform("shown");
			// All three wrappers are silenced at once. Later errors and notifications must not
			// reach the inner recorder, and the confirmation must run its continuation without
			// showing any dialog.
			errorPresenter.SilentModeEnabled = notifier.SilentModeEnabled = confirmation.SilentModeEnabled = true;
			errorPresenter.PresentError(new InvalidOperationException("dropped"));
			notifier.Inform("dropped");
			// Cancel is the default button, yet silent mode is expected to confirm anyway, and the
			// counter records that once.
			confirmation.RequestConfirmation("Delete?", () => confirmed++, ConfirmationDefaultMessageBoxButton.Cancel);

			Assert.Equal("shown", Assert.Single(inner.Errors).Message);
			Assert.Equal("shown", Assert.Single(inner.Notifications).Message);
			Assert.Equal(1, confirmed);
			Assert.Empty(dialogPresenter.Dialogs);
		}

		[Fact]
		public void PickedUsersPrincipalNameReachesTheCallbackAndNoPickCallsNothing()
		{
			var picker = new Picker();
			var names = new List<string>();
			var userNamePicker = new ActiveDirectoryUserNamePicker(picker);

			// With nothing picked, the callback is not expected to run. After a selection, the
			// third value of that selection, not the second, reaches the callback.
			userNamePicker.RequestUserName(names.Add);
			picker.Picked = new[] { new ObjectSelection(Guid.NewGuid(), "Ann Lee", "ann@corp.example") };
			userNamePicker.RequestUserName(names.Add);

			Assert.Equal(new[] { "ann@corp.example" }, names);
		}
	}
}
