namespace Enterprise.Ui.Mmc.Presentation.Tests.Licensing
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using Enterprise.Common.Localizing;
	using Enterprise.Eka.Interfaces.Licensing;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.Containers;
	using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
	using Xunit;

	public sealed class LicensingTests : IDisposable
	{
		private static readonly IResourceProvider Resources =
			new EnterpriseResourcesProviderFactory().CreateResourceProvider(CultureInfo.InvariantCulture);

		private readonly RefusingLicensingProvider _provider = new RefusingLicensingProvider();
		private readonly CallerServices _caller = new CallerServices();
		private readonly RecordingNotifier _notifier = new RecordingNotifier();
		private readonly LicensingNodeCommonContainer _container;
		private int _updatesNotified;

		public LicensingTests()
		{
			var executer = new InlineExecuter();
			var performer = new TrackableAsyncOperationPerformer(_caller, executer, _notifier);
			_container = new LicensingNodeCommonContainer(
				_caller,
				(activeQuestion, additionalQuestion) => new LicensingUiServices(
					_caller, performer, _notifier, Resources, _provider, _caller, activeQuestion, additionalQuestion),
				() => Resources,
				() => executer,
				() => _provider,
				() => _updatesNotified++);
		}

		public void Dispose()
		{
			if (_caller.ChosenFile != null)
			{
				File.Delete(_caller.ChosenFile);
			}
		}

		[Fact]
		public void LoadedStatusFillsTheKeyViewsAndAChosenKeyFileIsHandedToTheProviderWhoseRefusalIsShown()
		{
			_provider.Status = new LicensingStatusInfo2(
				LicensingData.InstalledKey(DateTime.MaxValue), LicensingData.AbsentKey(), InvalidityReason.LicensesCountMismatch);
			var allLicenses = new AllLicensesViewModel(_container.BaseLicensesViewModel());

			_container.StatusLoader().Load();

			var active = allLicenses.BaseLicenses.ActiveLicense;
			var additional = allLicenses.BaseLicenses.AdditionalLicense;
			Assert.Equal(
				new[] { "Active license key", "Ekom", "Contoso", "50", "0038-000451-0F7A", "Unlimited", "The number of licenses does not match the number in use.", "Replace License..." },
				new[] { active.HeaderText, active.Type, active.Owner, active.LicensesCount.ToString(), active.Serial, active.LicenseExpirationDate, active.Status, active.ChangeCommandText });
			Assert.Equal(KeyStatus.NotValid, active.KeyStatus);
			Assert.Equal(new[] { string.Empty, string.Empty, "Add License..." }, new[] { additional.Serial, additional.LicenseExpirationDate, additional.ChangeCommandText });
			Assert.True(allLicenses.AddingAdditionalBaseKeyIsPossible);
			Assert.Equal(1, _updatesNotified);

			_caller.ChosenFile = Path.GetTempFileName();
			File.WriteAllBytes(_caller.ChosenFile, new byte[] { 1, 2, 3 });
			active.ChangeCommand.Execute(null);

			Assert.Equal(new[] { "active AQID" }, _provider.Calls);
			Assert.Equal(new[] { "License key files (*.key)|*.key", "Applying the license..." }, _caller.Asked);
			var shown = Assert.Single(_notifier.Notifications);
			Assert.Equal(MessageBoxIcon.Error, shown.Icon);
			Assert.Equal("The license key is invalid.", shown.Message);
			Assert.Equal(2, _updatesNotified);
		}

		[Fact]
		public void RemovingAKeyAsksFirstAndThenShowsTheStatusWithoutIt()
		{
			var expiration = new DateTime(2031, 5, 1);
			_provider.Status = new LicensingStatusInfo2(
				LicensingData.InstalledKey(DateTime.MaxValue), LicensingData.InstalledKey(expiration, "0038-000452"), null);
			var licensing = _container.BaseLicensesViewModel();
			var removed = 0;
			_container.BaseLicensesUiServices().KeyRemoved += () => removed++;
			_container.StatusLoader().Load();
			Assert.Equal(KeyStatus.Valid, licensing.ActiveLicense.KeyStatus);
			Assert.Equal(expiration.ToString("d", CultureInfo.CurrentCulture), licensing.AdditionalLicense.LicenseExpirationDate);
			Assert.False(licensing.AddingAdditionalKeyIsPossible);

			licensing.AdditionalLicense.DeleteCommand.Execute(null);
			Assert.Empty(_provider.Calls);

			_caller.Confirms = true;
			licensing.AdditionalLicense.DeleteCommand.Execute(null);

			Assert.Equal(new[] { "remove additional" }, _provider.Calls);
			Assert.Equal(1, removed);
			Assert.Equal("Do you want to delete the license key? Cancel", _caller.Asked.Distinct().First());
			Assert.False(licensing.AdditionalLicense.IsInstalled);
			Assert.True(licensing.AddingAdditionalKeyIsPossible);
			Assert.Empty(_notifier.Notifications);
		}

		[Fact]
		public void AnAdditionalKeyFileGoesToTheAdditionalKeyAndEachRefusalShowsItsCodeWithTheIconOfItsStatus()
		{
			_provider.Status = new LicensingStatusInfo2(LicensingData.InstalledKey(DateTime.MaxValue), LicensingData.AbsentKey(), null);
			_provider.RefusalCode = LicenseOperationStatusCode.KeyExpired;
			_caller.ChosenFile = Path.GetTempFileName();
			File.WriteAllBytes(_caller.ChosenFile, new byte[] { 4 });

			_container.BaseLicensesViewModel().AdditionalLicense.ChangeCommand.Execute(null);
			_notifier.ShowResult(new LicenseOperationResult(LicenseOperationStatus.Warning, LicenseOperationStatusCode.KeyExpiresSoon), Resources);
			_notifier.ShowResult(new LicenseOperationResult(LicenseOperationStatus.RemindAboutKeyExpiration, LicenseOperationStatusCode.KeyExpiresSoon), Resources);

			Assert.Equal(new[] { "additional BA==" }, _provider.Calls);
			Assert.Equal(
				new[]
				{
					Tuple.Create(MessageBoxIcon.Error, "The license key has expired."),
					Tuple.Create(MessageBoxIcon.Information, "The license key expires soon."),
					Tuple.Create(MessageBoxIcon.Warning, "The license key expires soon.")
				},
				_notifier.Notifications.Select(shown => Tuple.Create(shown.Icon, shown.Message)));
		}
	}
}
