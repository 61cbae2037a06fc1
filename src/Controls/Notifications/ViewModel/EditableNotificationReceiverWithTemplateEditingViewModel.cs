using System;
using Enterprise.Common;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel
{
    /// <summary>
    /// View model of <see cref="IEmailMessageWithAddressesSettings"/> and <see cref="INotificationToAdditionalAddressesSettings"/> subsets.
    /// </summary>
    public sealed class EditableNotificationReceiverWithTemplateEditingViewModel
        : TemplateEditingViewModelBase<IEmailMessageWithAddressesSettings>, INotificationToAdditionalAddressesSettings
    {
        private readonly IMailTemplateEditor _templateEditor;
        private readonly string _notificationRecipient;
        private readonly string _defaultSubject;

        /// <summary>
        /// Creates a new instance of <see cref="EditableNotificationReceiverWithTemplateEditingViewModel"/>.
        /// </summary>
        /// <param name="emailMessageSettings">Editable email message settings.</param>
        /// <param name="templateEditor">Template editor.</param>
        /// <param name="header">Header message.</param>
        /// <param name="notificationRecipient">Notification recipient.</param>
        /// <param name="defaultSubject">Default email subject.</param>
        /// <param name="defaultBody">Default email body.</param>
        /// <param name="additionalAddressesNotSpecifiedErrorMessage">Error message in case additional addresses are not specified.</param>
        public EditableNotificationReceiverWithTemplateEditingViewModel(
            IEmailMessageWithAddressesSettings emailMessageSettings,
            IMailTemplateEditor templateEditor,
            string header,
            string notificationRecipient, string defaultSubject, string defaultBody,
            string additionalAddressesNotSpecifiedErrorMessage
            ) : base(emailMessageSettings, header, defaultBody)
        {
            _templateEditor = templateEditor;
            _notificationRecipient = notificationRecipient;
            _defaultSubject = defaultSubject;
            this.AddValidatedProperty(() => AdditionalAddresses, () => !DoSendNotifications || AdditionalAddresses.IsNotBlank(),
                                      additionalAddressesNotSpecifiedErrorMessage);
        }

        #region INotificationToAdditionalAddressesSettings Members
        /// <summary>
        /// Returns or changes a flag indicating whether the notification should be sent to additional email addresses.
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public bool DoSendToAdditionalAddresses
        {
            get { return DoSendNotifications; }
            set { DoSendNotifications = value; }
        }

        /// <summary>
        /// Returns or changes one or more email addresses that a notification should be sent to, when <see cref="DoSendToAdditionalAddresses"/> is set to <c>true</c>.
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public string AdditionalAddresses
        {
            get { return NotificationSettings.AdditionalAddresses; }
            set
            {
                if (NotificationSettings.AdditionalAddresses.Equals(value, StringComparison.Ordinal))
                    return;
                NotificationSettings.AdditionalAddresses = value;
                InvokePropertyChanged(() => AdditionalAddresses);
            }
        }
        #endregion

        /// <summary>
        /// Performs opening of editor for editing notification's template.
        /// </summary>
        protected override void EditTemplate()
        {
            _templateEditor.EditMailTemplate(NotificationSettings, _notificationRecipient, _defaultSubject,
                                             DefaultMessage);
        }

        protected override void OnDoSendNotificationsChanged()
        {
            InvokePropertyChanged(() => AdditionalAddresses);
        }
    }
}
