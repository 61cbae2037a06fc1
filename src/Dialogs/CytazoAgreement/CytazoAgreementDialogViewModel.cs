/*
 * Backs the agreement view with two commands: one prints the agreement document, and the other
 * closes the hosting window through the injected closer.
 */
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.CytazoAgreement
{
    public class CytazoAgreementDialogViewModel : ViewModelBase, ICancelableViewModel
    {
        public CytazoAgreementDialogViewModel(IFlowDocumentPrinter documentPrinter, IDialogCloser dialogCloser)
        {
            _documentPrinter = documentPrinter;

            PrintCytazoAgreementCommand = new CommandSkeleton(
                () => _documentPrinter.PrintDocument(CytazoAgreementDocument));

            // The closer is handed DialogResult.OK here, not DialogResult.Cancel.
            CancelCommand = new CommandSkeleton(
                () => dialogCloser.CloseWithResult(DialogResult.OK));
        }

        public ICommand PrintCytazoAgreementCommand { get; private set; }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// This property is write-only from outside. The print command reads it when it runs, not
        /// at construction, so whichever document was assigned last is the one printed.
        /// </summary>
        public FlowDocument CytazoAgreementDocument { private get; set; }

        private readonly IFlowDocumentPrinter _documentPrinter;
    }
}
