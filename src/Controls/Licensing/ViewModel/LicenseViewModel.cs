/*
 * A single license key row, adding a header and the text for the change button to the shared row
 * logic.
 */
using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public sealed class LicenseViewModel : LicenseViewModelBase
    {
        private readonly IResourceProvider _resourceProvider;

        public LicenseViewModel(string headerText,
            IRaisableCommand changeCommand, IRaisableCommand deleteCommand,
            IResourceProvider resourceProvider)
            : base(changeCommand, deleteCommand, resourceProvider)
        {
            _resourceProvider = resourceProvider;
            HeaderText = headerText;
        }

        public string HeaderText { get; private set; }

        /// <summary>
        /// Computed on each read from IsInstalled as set by the last Update, so the button reads
        /// Replace once a key is installed and Add otherwise.
        /// </summary>
        public string ChangeCommandText => IsInstalled
            ? _resourceProvider.GetString_Licensing_ReplaceLicense()
            : _resourceProvider.GetString_Licensing_AddLicense();

        /// <summary>
        /// A key counts as installed only if it is installed and is not an activation ticket. A
        /// false isKeyValid gives NotValid. A null invalidityReason leaves the status text empty.
        /// All properties are announced afterwards, because UpdateKeyInformation raises no
        /// notifications itself.
        /// </summary>
        public void Update(LicenseKeyInfo2 keyInfo, bool isKeyValid, InvalidityReason? invalidityReason = null)
        {
            UpdateKeyInformation(keyInfo, keyInfo.IsInstalled && !keyInfo.IsActivationTicket
                , isKeyValid ? KeyStatus.Valid : KeyStatus.NotValid, invalidityReason);
            OnPropertiesChanged();
        }
    }
}
