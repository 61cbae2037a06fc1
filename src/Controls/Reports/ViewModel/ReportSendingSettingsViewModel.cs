using Enterprise.Common;
using Enterprise.Configuration.Subsets.Notifications;
using Enterprise.Configuration.Subsets.Statistics;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel
{
    /// <summary>
    /// View model of <see cref="IEmailSendingSettings"/> subset.
    /// </summary>
    public sealed class ReportSendingSettingsViewModel : ViewModelBase
    {
        private readonly IReportGenerationTaskSettingsBase _settings;
        private readonly IEmailConfigurationProvider _configurationProvider;

        /// <summary>
        /// Creates a new instance of <see cref="ReportSendingSettingsViewModel"/>.
        /// </summary>
        /// <param name="settings">Underlying <see cref="IReportGenerationTaskSettingsBase"/> subset, containing <see cref="IEmailSendingSettings"/> subset.</param>
        /// <param name="validator">Validator for <see cref="IReportGenerationTaskSettingsBase"/> subset.</param>
        /// <param name="emailConfigurationWarning">View model for warning about email configuration.</param>
        /// <param name="configurationProvider">Provider of email configuration.</param>
        public ReportSendingSettingsViewModel(IReportGenerationTaskSettingsBase settings, ISubsetValidator validator,
                                              EmailConfigurationWarningViewModel emailConfigurationWarning,
                                              IEmailConfigurationProvider configurationProvider)
        {
            _settings = settings;
            _configurationProvider = configurationProvider;
            EmailConfigurationWarning = emailConfigurationWarning;
            AdditionalEmailAddresses = new SubsetStringItemViewModel<IEmailSendingSettings>(source => source.AdditionalEmailAddresses, validator);
            AdditionalEmailAddresses.UpdatePropertySource(settings.EmailSendingSettings);
            _configurationProvider.OnConfigurationChanged += Weak.Action(OnPropertiesChanged);
        }

        /// <summary>
        /// Returns a view model for warning about email configuration.
        /// </summary>
        public EmailConfigurationWarningViewModel EmailConfigurationWarning { get; private set; }

        /// <summary>
        /// Returns or changes a flag indicating whether a report should be sent to email address, contained in configuration
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public bool SendToAdministrator
        {
            get { return _settings.EmailSendingSettings.SendToAdministrator; }
            set
            {
                if (_settings.EmailSendingSettings.SendToAdministrator != value)
                {
                    _settings.EmailSendingSettings.SendToAdministrator = value;
                    OnPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Returns administrator email addresses from configuration enclosed in parentheses,
        /// or an empty string when no administrator addresses are set.
        /// </summary>
        public string AdministratorEmailAddresses
        {
            get
            {
                if (!_configurationProvider.HasAdministratorAddressesSet)
                    return string.Empty;
                return string.Format("({0})", _configurationProvider.CorrectedAdministratorEmailAddresses);
            }
        }

        /// <summary>
        /// Returns or changes a flag indicating whether a report should be sent to non-administrator email address, specified in
        /// <see cref="AdditionalEmailAddresses"/> property.
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public bool SendToAdditionalEmailAddresses
        {
            get { return _settings.EmailSendingSettings.SendToAdditionalEmailAddresses; }
            set
            {
                if (_settings.EmailSendingSettings.SendToAdditionalEmailAddresses != value)
                {
                    _settings.EmailSendingSettings.SendToAdditionalEmailAddresses = value;
                    OnPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Returns a view model for additional email addresses that the report should be sent to, when
        /// <see cref="SendToAdditionalEmailAddresses"/> property has value <c>true</c>.
        /// </summary>
        public SubsetStringItemViewModel<IEmailSendingSettings> AdditionalEmailAddresses { get; private set; }
    }
}
