/*
 * Declares an editor for notification template settings, given a header and a default body.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
    using Enterprise.Configuration.Subsets.Notifications;

    public interface INotificationTemplateEditor
    {
        void EditNotificationTemplate(
            INotificationSettings templateSettings,
            string header,
            string defaultBody);
    }
}
