/*
 * Builds a warning text about email configuration from a configuration provider and raises
 * property change notifications whenever the provider reports a change. The text is rebuilt on
 * each read, and nothing is cached. An administrator-address line comes first if that is missing.
 * Then comes a sender block, which starts with the supplied title and lists the mail server and
 * outbound sender problems. Lines are joined with newlines, and IsWarning is true whenever the
 * joined text is not blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Common;
using Enterprise.Common.Collections;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel
{
    /// <summary>
    /// View model for warnings of email configuration.
    /// </summary>
    public sealed class EmailConfigurationWarningViewModel : ViewModelBase
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly string _senderConfigurationWarningTitle;
        private readonly IEmailConfigurationProvider _configurationProvider;

        /// <summary>
        /// Creates a new instance of <see cref="EmailConfigurationWarningViewModel"/>.
        /// </summary>
        /// <param name="senderConfigurationWarningTitle">Title of the warning about mail sender configuration.</param>
        /// <param name="configurationProvider">Provider of email configuration.</param>
        /// <param name="resourceProvider">Provider of textual resources.</param>
        public EmailConfigurationWarningViewModel(string senderConfigurationWarningTitle, IEmailConfigurationProvider configurationProvider, IResourceProvider resourceProvider)
        {
            _senderConfigurationWarningTitle = senderConfigurationWarningTitle;
            _configurationProvider = configurationProvider;
            _resourceProvider = resourceProvider;
            // Each configuration change raises OnPropertiesChanged so that bindings can reread
            // IsWarning and WarningMessage.
            _configurationProvider.OnConfigurationChanged += Weak.Action(OnPropertiesChanged);
        }

        /// <summary>
        /// Returns a flag indicating whether warning about email configuration is required.
        /// </summary>
        public bool IsWarning
        {
            get { return WarningMessage.IsNotBlank(); }
        }

        /// <summary>
        /// Returns warning about email configuration.
        /// </summary>
        public string WarningMessage
        {
            // Example: if administrator addresses are missing and the mail server is not
            // configured but the sender is set, the result has three lines: the administrator
            // warning, the title and the SMTP warning. With no problems, both parts are empty and
            // the result is empty.
            get { return GetAdministratorsWarningMessage().Concat(SenderConfigurationWarningMessage.Yield()).JoinToString(Environment.NewLine); }
        }

        private string SenderConfigurationWarningMessage
        {
            get
            {
                // The sequence is materialized once, so the checks run only once for both the Any
                // test and the join.
                string[] warnings = GetSenderConfigurationWarningMessages().ToArray();
                if (!warnings.Any())
                    return string.Empty;
                // The title appears only when at least one sender warning exists, and it is placed
                // above those warnings.
                return _senderConfigurationWarningTitle.Yield().Concat(warnings).JoinToString(Environment.NewLine);
            }
        }

        private IEnumerable<string> GetSenderConfigurationWarningMessages()
        {
            // The two checks are independent, so both messages can appear.
            if (!_configurationProvider.IsMailServerConfigured)
                yield return EnterpriseResourcesStringsResourceProviderHelper.GetString_EmptySmtpSettings(_resourceProvider);
            if (!_configurationProvider.IsOutboundMailSenderSet)
                yield return EnterpriseResourcesStringsResourceProviderHelper.GetString_OutboundMailSenderIsNotSet(_resourceProvider);
        }

        private IEnumerable<string> GetAdministratorsWarningMessage()
        {
            if (!_configurationProvider.HasAdministratorAddressesSet)
                yield return EnterpriseResourcesStringsResourceProviderHelper.GetString_EmptyAdministrationEmailAddresses(_resourceProvider);
        }
    }
}
