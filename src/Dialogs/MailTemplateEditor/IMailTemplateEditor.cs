/*
 * Declares an editor for e-mail message template settings, given a recipient and a default subject
 * and body.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
    using Enterprise.Configuration.Subsets.Notifications;

    public interface IMailTemplateEditor
    {
        void EditMailTemplate(
            IEmailMessageSettings templateSettings,
            string notificationRecipient,
            string defaultSubject,
            string defaultBody);
    }
}
