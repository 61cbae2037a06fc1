/*
 * Enumerates licensing log events; each member carries an EventSeverity attribute, here
 * Information.
 */
namespace Enterprise.Ui.Mmc.Presentation.Logging
{
    using Enterprise.Common.Logging;

    public enum LicensingEvents
    {
        /// <summary>
        /// Применение бэкап лицензии.
        /// </summary>
        [EventSeverity(EventSeverity.Information)]
        LicenseUpdated = 0,
    }
}
