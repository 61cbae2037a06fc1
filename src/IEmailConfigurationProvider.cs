/*
 * Reports whether administrator addresses, mail server and outbound sender are set, gives
 * corrected administrator addresses, and signals changes.
 */
using System;

namespace Enterprise.Ui.Mmc.Presentation
{
    public interface IEmailConfigurationProvider
    {
        bool HasAdministratorAddressesSet { get; }
        bool IsMailServerConfigured { get; }
        bool IsOutboundMailSenderSet { get; }
        string CorrectedAdministratorEmailAddresses { get; }

        event Action OnConfigurationChanged;
    }
}
