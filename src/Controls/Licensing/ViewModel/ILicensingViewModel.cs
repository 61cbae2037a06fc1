/*
 * Licensing view state: active and additional license, a write-only read-only switch and a status
 * event. KeyStatus lists key states.
 */
using System;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public interface ILicensingViewModel
    {
        LicenseViewModel ActiveLicense { get; }

        LicenseViewModel AdditionalLicense { get; }

        bool IsReadonly { set; }

        bool AddingAdditionalKeyIsPossible { get; }

        event Action StatusUpdated;
    }

    public enum KeyStatus
    {
        Valid,
        NotValid,
        Warning
    }
}
