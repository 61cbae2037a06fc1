/*
 * Opens the template editor for an e-mail message. The recipient goes into the window title, and
 * the shared base builds the window and then calls back with its closer. That callback creates the
 * mail view model from the settings, localized resources, help executer and default subject and
 * body.
 */
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
    public sealed class MailTemplateEditor : TemplateEditorBase<MailTemplateEditorViewModel, IEmailMessageSettings>, IMailTemplateEditor
    {
        public MailTemplateEditor(
            IResourceProvider resourceProvider, 
            IDialogPresenter dialogPresenter, 
            IBlockingQueue<MailTemplateEditorViewModel> editStartedQueue,
            IHelpExecuter helpExecuter)
            : base(
                resourceProvider, 
                dialogPresenter, 
                editStartedQueue)
        {
            _helpExecuter = helpExecuter;
        }

        public void EditMailTemplate(IEmailMessageSettings templateSettings, string notificationRecipient, string defaultSubject, string defaultBody)
        {
            // The view model is created through a factory because it needs the closer of a window
            // that exists only inside EditTemplate.
            EditTemplate(
                notificationRecipient,
                dialogCloser => new MailTemplateEditorViewModel(templateSettings, dialogCloser, ResourceProvider, _helpExecuter, defaultSubject, defaultBody));
        }

        private readonly IHelpExecuter _helpExecuter;
    }
}
