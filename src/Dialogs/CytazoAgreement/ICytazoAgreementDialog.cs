/*
 * Declares a single parameterless operation for showing the agreement dialog.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs.CytazoAgreement
{
    public interface ICytazoAgreementDialog
    {
        void ShowCytazoAgreement();
    }
}
