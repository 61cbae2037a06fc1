using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel
{
    /// <summary>
    /// Base view model for editing notifiaction template.
    /// </summary>
    /// <typeparam name="T">Editable notification settings type.</typeparam>
    public abstract class TemplateEditingViewModelBase<T> : ViewModelBase where T : class, INotificationSettings
    {
        /// <summary>
        /// Performs opening of editor for editing notification's template.
        /// </summary>
        protected abstract void EditTemplate();

        protected TemplateEditingViewModelBase(T notificationSettings, string header, string defaultMessage)
        {
            NotificationSettings = notificationSettings;
            Header = header;
            DefaultMessage = defaultMessage;
            EditTemplateCommand = new CommandSkeleton(EditTemplate);
        }

        /// <summary>
        /// Returns or changes a flag indicating whether notification should be sent or not.
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public bool DoSendNotifications
        {
            get { return NotificationSettings.IsEnabled; }
            set
            {
                if (NotificationSettings.IsEnabled == value)
                    return;
                NotificationSettings.IsEnabled = value;
                InvokePropertyChanged(() => DoSendNotifications);
                OnDoSendNotificationsChanged();
            }
        }

        /// <summary>
        /// Returns notification's header message.
        /// </summary>
        public string Header { get; private set; }

        /// <summary>
        /// Returns command for executing notification's template editing.
        /// </summary>
        public System.Windows.Input.ICommand EditTemplateCommand { get; private set; }

        /// <summary>
        /// Returns underlying notification settings.
        /// </summary>
        protected T NotificationSettings { get; private set; }

        /// <summary>
        /// Returns default notification's message.
        /// </summary>
        protected string DefaultMessage { get; private set; }

        protected virtual void OnDoSendNotificationsChanged()
        {
        }
    }
}
