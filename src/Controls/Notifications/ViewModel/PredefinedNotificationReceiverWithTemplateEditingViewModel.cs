using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel
{
    /// <summary>
    /// View model of <see cref="IEmailMessageSettings"/> subset.
    /// </summary>
    public sealed class PredefinedNotificationReceiverWithTemplateEditingViewModel : TemplateEditingViewModelBase<IEmailMessageSettings>
    {
        private readonly IMailTemplateEditor _templateEditor;
        private readonly string _defaultSubject;

        /// <summary>
        /// Creates a new instance of <see cref="PredefinedNotificationReceiverWithTemplateEditingViewModel"/>.
        /// </summary>
        /// <param name="emailMessageSettings">Editable email message settings.</param>
        /// <param name="templateEditor">Template editor.</param>
        /// <param name="header">Header message.</param>
        /// <param name="defaultSubject">Default email subject.</param>
        /// <param name="defaultBody">Default email body.</param>
        public PredefinedNotificationReceiverWithTemplateEditingViewModel(
            IEmailMessageSettings emailMessageSettings,
            IMailTemplateEditor templateEditor, string header,
            string defaultSubject, string defaultBody) : base(emailMessageSettings, header, defaultBody)
        {
            _templateEditor = templateEditor;
            _defaultSubject = defaultSubject;
        }

        /// <summary>
        /// Performs opening of editor for editing notification's template.
        /// </summary>
        protected override void EditTemplate()
        {
            _templateEditor.EditMailTemplate(NotificationSettings, Header, _defaultSubject,
                                             DefaultMessage);
        }
    }
}
