/*
 * Concrete licensing view model that builds the active and additional license rows. The rows get
 * localized headers, and their change and remove commands are wired to the licensing UI services.
 */
using System;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public sealed class LicensingViewModel : LicensingViewModelBase
    {
        private readonly IResourceProvider _resourceProvider;

        public LicensingViewModel(IResourceProvider resourceProvider, Action notifyLicenseUpdated, ILicensingUiServices licensingUiServices)
            :base(notifyLicenseUpdated, licensingUiServices)
        {
            _resourceProvider = resourceProvider;
            // Both rows must exist before the first status update or IsReadonly call, because the
            // base class dereferences them.
            ActiveLicense = CreateActiveLicenseViewModel();
            AdditionalLicense = CreateAdditionalLicenseViewModel();
        }

        private LicenseViewModel CreateActiveLicenseViewModel()
        {
            // Each command goes through the LicensingUiServices property when executed. Change
            // opens a file picker first, and remove asks for confirmation first.
            return new LicenseViewModel(_resourceProvider.GetString_Server_LicenseCurrentKeyInfo(),
                new CommandSkeleton(() => LicensingUiServices.ChangeActiveLicense()),
                new CommandSkeleton(() => LicensingUiServices.RemoveActiveKey()), _resourceProvider);
        }

        private LicenseViewModel CreateAdditionalLicenseViewModel()
        {
            return new LicenseViewModel(_resourceProvider.GetString_Server_LicenseBackupKeyInfo(),
                new CommandSkeleton(() => LicensingUiServices.ChangeAdditionalKey()),
                new CommandSkeleton(() => LicensingUiServices.RemoveAdditionalKey()), _resourceProvider);
        }
    }
}
