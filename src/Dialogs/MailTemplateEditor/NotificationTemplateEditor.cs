/*
 * Opens the template editor for a notification message through the shared base, which titles the
 * window with the header and then calls the factory with the new window's closer. Unlike the mail
 * editor, only a default body is passed, with no default subject.
 */
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
    public sealed class NotificationTemplateEditor : TemplateEditorBase<NotificationTemplateEditorViewModel,
        INotificationSettings>, INotificationTemplateEditor
    {
        public NotificationTemplateEditor(
            IResourceProvider resourceProvider,
            IDialogPresenter dialogPresenter,
            IBlockingQueue<NotificationTemplateEditorViewModel> editStartedQueue,
            IHelpExecuter helpExecuter)
            : base(
                resourceProvider,
                dialogPresenter,
                editStartedQueue)
        {
            _helpExecuter = helpExecuter;
        }

        public void EditNotificationTemplate(INotificationSettings templateSettings, string header, string defaultBody)
        {
            // The factory runs inside EditTemplate after the window is built, so the view model is
            // bound to that window's closer.
            EditTemplate(
                header,
                dialogCloser => new NotificationTemplateEditorViewModel(templateSettings, dialogCloser, ResourceProvider, _helpExecuter, defaultBody));
        }

        private readonly IHelpExecuter _helpExecuter;
    }
}
