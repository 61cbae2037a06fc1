/*
 * Extension that shows a license operation result to the user. The result's status picks the
 * message icon through a fixed mapper, and its status code is localized into the message text.
 */
using System.Windows.Forms;
using Enterprise.Common;
using Enterprise.Common.Helpers;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public static class LicenseOperationResultHelper
    {
        /// <summary>
        /// Filled once by the static constructor, which runs before any ShowResult call can read
        /// it.
        /// </summary>
        private static readonly OneToOneMapper<LicenseOperationStatus, MessageBoxIcon> StatusesToIconsMapper;

        public static void ShowResult(this IUserNotifier userNotifier, LicenseOperationResult result, IResourceProvider resourceProvider)
        {
            // A fresh localizer is built from the passed resource provider on each call, so the
            // text follows that provider.
            userNotifier.Notify(StatusesToIconsMapper.Map(result.Status),
                new DictionaryBasedEnumValueLocalizer<LicenseOperationStatusCode>(
                        new LicenseOperationStatusCodeEnumLocalizer().GetLocalizedValuesDictionary(resourceProvider))
                    .GetLocalizedString(result.StatusCode));
        }

        static LicenseOperationResultHelper()
        {
            StatusesToIconsMapper = new OneToOneMapper<LicenseOperationStatus, MessageBoxIcon>();

            StatusesToIconsMapper.Add(LicenseOperationStatus.Error, MessageBoxIcon.Error);
            // Warning maps to the Information icon, while RemindAboutKeyExpiration is the status
            // that gets the Warning icon.
            StatusesToIconsMapper.Add(LicenseOperationStatus.Warning, MessageBoxIcon.Information);
            StatusesToIconsMapper.Add(LicenseOperationStatus.Ok, MessageBoxIcon.None);
            StatusesToIconsMapper.Add(LicenseOperationStatus.RemindAboutKeyExpiration, MessageBoxIcon.Warning);
        }
    }
}
