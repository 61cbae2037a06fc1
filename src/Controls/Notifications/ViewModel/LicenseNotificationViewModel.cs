using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Notifications.ViewModel
{
    /// <summary>
    /// View model of <see cref="ICommonLicenseNotificationsSettings"/> subset.
    /// </summary>
    public class LicenseNotificationViewModel : CommonSystemEventsNotificationsSettingsViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="LicenseNotificationViewModel"/>.
        /// </summary>
        /// <param name="settings">Editable settings.</param>
        /// <param name="addressesNotSpecifiedMessage">Error message in case administrator and additional addresses are not specified.</param>
        public LicenseNotificationViewModel(ICommonLicenseNotificationsSettings settings, string addressesNotSpecifiedMessage) : base(settings, addressesNotSpecifiedMessage)
        {
            LicensingExpirationDays = new SubsetRangedIntValueViewModel<ICommonLicenseNotificationsSettings>(subset => subset.ExpirationDays);
            LicensingExpirationDays.UpdatePropertySource(settings);
        }

        /// <summary>
        /// View model of <see cref="ICommonLicenseNotificationsSettings.ExpirationDays"/> property.
        /// <remarks>Property <see cref="SubsetRangedIntValueViewModel{T}.Underlying"/> returns subset <see cref="ICommonLicenseNotificationsSettings"/>.</remarks>
        /// </summary>
        public SubsetRangedIntValueViewModel<ICommonLicenseNotificationsSettings> LicensingExpirationDays { get; private set; }
    }
}
