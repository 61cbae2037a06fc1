using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel
{
    /// <summary>
    /// View model of <see cref="INotificationSettings"/>.
    /// </summary>
    public sealed class NotificationWithTemplateEditingViewModel : TemplateEditingViewModelBase<INotificationSettings>
    {
        private readonly INotificationTemplateEditor _templateEditor;

        /// <summary>
        /// Creates a new instance of <see cref="NotificationWithTemplateEditingViewModel"/>.
        /// </summary>
        /// <param name="notificationSettings">Notification settings.</param>
        /// <param name="templateEditor">Template editor.</param>
        /// <param name="header">Header of notification.</param>
        /// <param name="defaultMessage">Default message, when template has not been edited yet.</param>
        public NotificationWithTemplateEditingViewModel(INotificationSettings notificationSettings, INotificationTemplateEditor templateEditor,
                                                        string header, string defaultMessage) : base(notificationSettings, header, defaultMessage)
        {
            _templateEditor = templateEditor;
        }

        /// <summary>
        /// Performs opening of editor for editing notification's template.
        /// </summary>
        protected override void EditTemplate()
        {
            _templateEditor.EditNotificationTemplate(NotificationSettings, Header, DefaultMessage);
        }
    }
}
