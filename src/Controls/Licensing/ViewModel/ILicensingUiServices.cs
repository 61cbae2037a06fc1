/*
 * Licensing UI actions: requesting a license file path through a callback, refreshing activation,
 * changing or removing the active and additional keys, and an event for status updates.
 */
using System;
using System.Windows;
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public interface ILicensingUiServices
    {
        void RequestLicenseFilePath(Action<string> onResult);

        void RefreshActivationKey();

        void ChangeActiveLicense();

        void ChangeAdditionalKey();

        void RemoveAdditionalKey();

        void RemoveActiveKey();

        event Action<LicensingStatusInfo2> LicensingStatusUpdated;
    }
}
