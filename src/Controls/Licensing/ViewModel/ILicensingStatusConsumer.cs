/*
 * Receives licensing status updates as LicensingStatusInfo2 values.
 */
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public interface ILicensingStatusConsumer
    {
        void UpdateLicensingStatus(LicensingStatusInfo2 licensingStatus);
    }
}
