/*
 * Shows the data-sharing agreement in a resizable host window titled from localized resources. A
 * view model is wired to that window's closer and a printer, the content view is bound to it, and
 * then the presenter shows the window, which is disposed when that call returns.
 */
using Enterprise.Common.Localizing;
using Enterprise.Resources.Strings;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.CytazoAgreement
{
    public sealed class CytazoAgreementDialog : ICytazoAgreementDialog
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly IDialogPresenter _dialogPresenter;

        public CytazoAgreementDialog(IResourceProvider resourceProvider, IDialogPresenter dialogPresenter)
        {
            _resourceProvider = resourceProvider;
            _dialogPresenter = dialogPresenter;
        }

        public void ShowCytazoAgreement()
        {
            var caption = _resourceProvider.GetString_CytazoAgreement_DialogCaption();
            using (var dialog = new CancelableWindowsFormHostingWpfView(caption) { MaximizeBox = true, MinimizeBox = false })
            {
                // The view model gets this window's own closer, so its cancel command closes
                // exactly this window.
                var viewModel = new CytazoAgreementDialogViewModel(new FlowDocumentPrinter(), dialog.DialogCloser);
                dialog.Initialize(new CytazoAgreementContent { DataContext = viewModel }, viewModel);
                _dialogPresenter.ShowDialog(dialog);
            }
        }
    }
}
