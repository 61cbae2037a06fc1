using System;
using System.Windows.Forms;
using Enterprise.Common.Localizing;
using Enterprise.Common.Patterns;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Presents an error in a Windows Forms message box: the error filters turn the exception into an
    /// <see cref="ErrorViewModel"/>, whose message, suggested actions and (when it asks for them) details are
    /// shown in the synchronization context, captioned with the product name.
    /// </summary>
    public sealed class ErrorPresenter : IGeneralErrorPresenter
    {
        public ErrorPresenter(IDialogPresenter dialogPresenter, IHandler<Exception, ErrorViewModel> errorFilters,
            ISynchronizationContext synchronizationContext, IResourceProvider resourceProvider)
        {
            _dialogPresenter = dialogPresenter;
            _errorFilters = errorFilters;
            _synchronizationContext = synchronizationContext;
            _resourceProvider = resourceProvider;
        }

        /// <inheritdoc />
        public void PresentError(Exception exception)
        {
            string text = ComposeText(_errorFilters.Handle(exception));
            _synchronizationContext.AwaitExecution(
                () => _dialogPresenter.ShowMessageBox(text, _resourceProvider.GetString_Common_ProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        private static string ComposeText(ErrorViewModel error)
        {
            string text = error.Message;

            if (error.ShowSuggestedUserActions)
                text += Environment.NewLine + Environment.NewLine + error.SuggestedUserActions;

            if (error.ShowExceptionDetails && !string.IsNullOrEmpty(error.ExceptionDetails))
                text += Environment.NewLine + Environment.NewLine + error.ExceptionDetails;

            return text;
        }

        private readonly IDialogPresenter _dialogPresenter;
        private readonly IHandler<Exception, ErrorViewModel> _errorFilters;
        private readonly ISynchronizationContext _synchronizationContext;
        private readonly IResourceProvider _resourceProvider;
    }
}
