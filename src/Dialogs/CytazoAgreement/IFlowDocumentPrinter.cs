/*
 * Declares a contract for printing a WPF FlowDocument passed in by the caller.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs.CytazoAgreement
{
    using System.Windows.Documents;

    public interface IFlowDocumentPrinter
    {
        void PrintDocument(FlowDocument document);
    }
}
