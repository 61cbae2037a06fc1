using Enterprise.Common;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel
{
    /// <summary>
    /// View model of common system notifications settings.
    /// </summary>
    public class CommonSystemEventsNotificationsSettingsViewModel : ViewModelBase, ICommonSystemEventsNotificationsSettings, INotificationToAdditionalAddressesSettings
    {
        private readonly ICommonSystemEventsNotificationsSettings _settings;

        /// <summary>
        /// Creates a new instance of <see cref="CommonSystemEventsNotificationsSettingsViewModel"/>.
        /// </summary>
        /// <param name="settings">Editable settings.</param>
        /// <param name="addressesNotSpecifiedMessage">Error message in case administrator and additional addresses are not specified.</param>
        public CommonSystemEventsNotificationsSettingsViewModel(ICommonSystemEventsNotificationsSettings settings,
            string addressesNotSpecifiedMessage)
        {
            _settings = settings;
            this.AddValidatedProperty(() => AdditionalAddresses, () => !DoSendToAdditionalAddresses || !AdditionalAddresses.IsNullOrWhiteSpace(), addressesNotSpecifiedMessage);
        }

        #region ICommonSystemEventsNotificationsSettings Members
        /// <summary>
        /// Returns or changes a flag indicating whether a notification should be sent to real administrator email address, contained in configuration
        /// </summary>
        public bool DoSendToAdministrator
        {
            get { return _settings.DoSendToAdministrator; }
            set { _settings.DoSendToAdministrator = value; }
        }

        /// <summary>
        /// Returns or changes a flag indicating whether a notification should be sent to email addresses, contained in <see cref="AdditionalAddresses"/> property.
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public bool DoSendToAdditionalAddresses
        {
            get { return _settings.DoSendToAdditionalAddresses; }
            set
            {
                _settings.DoSendToAdditionalAddresses = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// Returns or changes one or more email addresses that the notification should be sent to, when <see cref="DoSendToAdditionalAddresses"/>
        /// property value is <c>true</c>.
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public string AdditionalAddresses
        {
            get { return _settings.AdditionalAddresses; }
            set
            {
                _settings.AdditionalAddresses = value;
                InvokePropertyChanged(() => AdditionalAddresses);
            }
        }
        #endregion
    }
}
