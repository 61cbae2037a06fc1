/*
 * Enumerates five states of an update: pending, result ready, sending request, updating, aborting.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.Updater.ViewModel
{
    public enum UpdateStatus
    {
        Pending,
        ResultReady,
        SendingUpdateRequest,
        Updating,
        Aborting
    }
}
