/*
 * Tests the licensing node's view models over a provider that refuses every key. The container is
 * built from caller services that record each file filter, question and operation caption and
 * answer inline, so the whole flow runs synchronously in one test: loading the status, choosing a
 * key file, showing the refusal, and deleting with confirmation. The update callback counts how
 * often the node asks to be refreshed, and Dispose removes the temporary key file.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Licensing
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using Enterprise.Common;
	using Enterprise.Common.Licensing;
	using Enterprise.Common.LiteContainer;
	using Enterprise.Common.Localizing;
	using Enterprise.Eka.Interfaces.Licensing;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.Containers;
	using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
	using Xunit;

	public sealed class LicensingTests : IDisposable
	{
		private readonly RefusingProvider _provider = new RefusingProvider();
		private readonly CallerServices _caller = new CallerServices();
		private readonly RecordingNotifier _notifier = new RecordingNotifier();
		private readonly LicensingNodeCommonContainer _container;
		/// <summary>
		/// Counts calls to the container's update callback.
		/// </summary>
		private int _updates;

		public LicensingTests()
		{
			var executer = new InlineExecuter();
			// The UI services factory receives the active and additional questions from the
			// container and wires them to the caller, the notifier and the provider. The remaining
			// arguments are factories that return the shared resources, executer and provider.
			_container = new LicensingNodeCommonContainer(
				_caller,
				(activeQuestion, additionalQuestion) => new LicensingUiServices(
					_caller, _caller, _notifier, ResourceProvider.Default, _provider, _caller, activeQuestion, additionalQuestion),
				() => ResourceProvider.Default, () => executer, () => _provider, () => _updates++);
		}

		/// <summary>
		/// Deletes the file that Path.GetTempFileName created for ChosenFile.
		/// </summary>
		public void Dispose() => File.Delete(_caller.ChosenFile);

		[Fact]
		public void LoadedStatusFillsTheKeyViewsAChosenKeyFileGoesToTheProviderWhoseRefusalIsShownAndRemovalAsksFirst()
		{
			// An installed active key that never expires, an uninstalled additional key, and a
			// count-mismatch reason. The expected views show the active key as Unlimited and not
			// valid, and give the additional key an empty expiry and an add command.
			_provider.Status = new LicensingStatusInfo2(Key(true, DateTime.MaxValue), Key(false, default(DateTime)), InvalidityReason.LicensesCountMismatch);
			var licenses = new AllLicensesViewModel(_container.BaseLicensesViewModel());

			// Loading the status fills the view models created just before it. The key views are
			// read only afterwards.
			_container.StatusLoader().Load();

			var active = licenses.BaseLicenses.ActiveLicense;
			var additional = licenses.BaseLicenses.AdditionalLicense;
			Assert.Equal(
				new[] { "Ekom", "Contoso", "50", "0038-0451", "Unlimited", "The number of licenses does not match the number in use.", "Replace License..." },
				new[] { active.Type, active.Owner, active.LicensesCount.ToString(), active.Serial, active.LicenseExpirationDate, active.Status, active.ChangeCommandText });
			Assert.Equal(KeyStatus.NotValid, active.KeyStatus);
			Assert.Equal(new[] { string.Empty, "Add License..." }, new[] { additional.LicenseExpirationDate, additional.ChangeCommandText });
			Assert.True(licenses.AddingAdditionalBaseKeyIsPossible);

			// The three bytes written here become the key content. The provider records that
			// content in Base64, so the expected calls carry its encoding.
			File.WriteAllBytes(_caller.ChosenFile, new byte[] { 1, 2, 3 });
			// Changing the active key asks for a file, runs the apply operation inline and gets
			// InvalidKey, which is expected to appear as a single error notification. By then the
			// update callback has run twice.
			active.ChangeCommand.Execute(null);

			var shown = Assert.Single(_notifier.Notifications);
			Assert.Equal(Tuple.Create(MessageBoxIcon.Error, "The license key is invalid."), Tuple.Create(shown.Icon, shown.Message));
			Assert.Equal(2, _updates);

			// The first delete is declined because Confirms is still false, so only the second one
			// reaches the provider. The question is recorded both times, which is why the check
			// uses Distinct.
			active.DeleteCommand.Execute(null);
			_caller.Confirms = true;
			active.DeleteCommand.Execute(null);
			// The additional key goes through the same file and is refused the same way, recorded
			// under its own name.
			additional.ChangeCommand.Execute(null);

			Assert.Equal(new[] { "active AQID", "remove active", "additional AQID" }, _provider.Calls);
			Assert.Equal(
				new[] { "License key files (*.key)|*.key", "Applying the license...", "Do you want to delete the license key? Cancel" },
				_caller.Asked.Distinct());
		}

		private static LicenseKeyInfo2 Key(bool isInstalled, DateTime expiration) => new LicenseKeyInfo2(
			LicenseKeyType.Ekom, expiration, 0, "Contoso", 50, "0038-0451", isInstalled, 40, false, DateTime.MinValue, SubscriptionInfo.Absent, string.Empty, string.Empty);

		// The caller's licensing provider: it refuses every key and reports the status data that it is fed.
		private sealed class RefusingProvider : ILicensingProvider
		{
			/// <summary>
			/// Key changes and removals in call order. Each key change carries its content in
			/// Base64.
			/// </summary>
			public readonly List<string> Calls = new List<string>();

			public LicensingStatusInfo2 Status { get; set; }

			public LicensingStatusInfo2 GetLicensingStatusInfo() => Status;

			public LicenseOperationResult ChangeActiveKey(byte[] keyContent) => Refuse("active", keyContent);

			public LicenseOperationResult ChangeAdditionalKey(byte[] keyContent) => Refuse("additional", keyContent);

			public void RemoveActiveKey() => Calls.Add("remove active");

			public void RemoveAdditionalKey() => Calls.Add("remove additional");

			/// <summary>
			/// Records the call and answers with an error status and InvalidKey, whatever the
			/// content.
			/// </summary>
			private LicenseOperationResult Refuse(string key, byte[] keyContent)
			{
				Calls.Add(key + " " + Convert.ToBase64String(keyContent));
				return new LicenseOperationResult(LicenseOperationStatus.Error, LicenseOperationStatusCode.InvalidKey);
			}
		}

		// The caller's chosen file, answers, inline operation performer and container owner; what is asked is recorded.
		private sealed class CallerServices : IFilePathRequester, IConfirmationRequester, ILiteContainerContentManager, ITrackableAsyncOperationPerformer, IOperationTracker
		{
			/// <summary>
			/// File filters, confirmation questions with their default button, and operation
			/// captions, in the order they were asked.
			/// </summary>
			public readonly List<string> Asked = new List<string>();

			/// <summary>
			/// A new empty temporary file for each test instance. The test writes the key bytes
			/// into it.
			/// </summary>
			public string ChosenFile { get; } = Path.GetTempFileName();

			public bool Confirms { get; set; }

			public bool ShouldStop => false;

			public string CurrentStageCaption { get; set; }

			public void RequestFilePath(string pathSuggestion, string filter, Action<string> filePathProvidedContinuation)
			{
				Asked.Add(filter);
				// The continuation runs at once with the chosen file.
				filePathProvidedContinuation(ChosenFile);
			}

			public void RequestConfirmation(string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton)
			{
				Asked.Add(question + " " + defaultButton);
				// Without Confirms, the question is recorded but the continuation is skipped, just
				// as if the user had declined.
				if (Confirms)
				{
					confirmationGrantedContinuation();
				}
			}

			/// <summary>
			/// Runs the operation's body at once on the calling thread with this object as its
			/// tracker. ShouldStop is always false, so nothing stops it.
			/// </summary>
			public void Execute(AsyncOperation asyncOperation)
			{
				Asked.Add(asyncOperation.Caption);
				asyncOperation.ExecuteOperationBody(this)();
			}

			public void Manage(object content) { }

			public void Dispose() { }
		}
	}
}
