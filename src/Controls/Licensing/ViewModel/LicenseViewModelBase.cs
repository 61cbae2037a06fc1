/*
 * Base for license row view models. It holds the localized fields of one key and the change and
 * delete commands. UpdateKeyInformation fills the fields and re-raises the commands' can-execute
 * state. Derived classes must raise property change themselves after calling it, because only
 * IsReadonly notifies on its own.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public abstract class LicenseViewModelBase : ViewModelBase
    {
        private readonly IResourceProvider _resourceProvider;
        /// <summary>
        /// Built once in the constructor from the resource provider and used to turn an
        /// InvalidityReason into display text.
        /// </summary>
        private readonly ITwoWayEnumValueLocalizer<InvalidityReason> _invalidityReasonTwoWayEnumLocalizer;
        private bool _isReadonly;

        protected LicenseViewModelBase(IRaisableCommand changeCommand, IRaisableCommand deleteCommand,
            IResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
            // Type starts empty, while Serial, Owner and Status stay null until the first
            // UpdateKeyInformation call.
            Type = string.Empty;
            _invalidityReasonTwoWayEnumLocalizer
                = new DictionaryBasedEnumValueLocalizer<InvalidityReason>(
                    new InvalidityReasonEnumLocalizer().GetLocalizedValuesDictionary(resourceProvider));
            ChangeCommand = changeCommand;
            DeleteCommand = deleteCommand;
        }

        public bool IsReadonly
        {
            get => _isReadonly;
            set
            {
                _isReadonly = value;
                this.InvokePropertyChanged(() => IsReadonly);
            }
        }

        public string Serial { get; private set; }
        public string Type { get; private set; }
        public int LicensesCount { get; private set; }
        public string Owner { get; private set; }
        public string Status { get; private set; }

        /// <summary>
        /// Recomputed on each read from IsInstalled and ExpirationDate, so it always follows the
        /// latest update.
        /// </summary>
        public string LicenseExpirationDate
            => LicensingLocalizationHelpers.GetExpirationDateString(IsInstalled, ExpirationDate,
                _resourceProvider);

        public IRaisableCommand ChangeCommand { get; }
        public IRaisableCommand DeleteCommand { get; }

        public bool IsInstalled { get; private set; }
        public KeyStatus KeyStatus { get; private set; }

        /// <summary>
        /// The getter is private, so only this class reads the date, while derived classes may set
        /// it.
        /// </summary>
        protected DateTime ExpirationDate { private get; set; }

        protected void UpdateKeyInformation(LicenseKeyInfo2 keyInfo, bool isInstalled, KeyStatus keyStatus,
            InvalidityReason? invalidityReason = null)
        {
            // A new key type localizer is built on every update from the stored resource provider.
            Type = new DictionaryBasedEnumValueLocalizer<LicenseKeyType>(
                    new LicenseKeyTypeEnumLocalizer().GetLocalizedValuesDictionary(_resourceProvider))
                .GetLocalizedString(keyInfo.Type);
            ExpirationDate = keyInfo.LicenseExpirationDate;
            Owner = keyInfo.Owner;
            LicensesCount = keyInfo.LicensesCount;
            // A serial equal to the string form of Guid.Empty is shown as an empty string.
            Serial = keyInfo.SerialNumber == Guid.Empty.ToString() ? string.Empty : keyInfo.SerialNumber;
            IsInstalled = isInstalled;
            // With no invalidity reason the status description is empty. Otherwise it is the
            // localized reason, whatever the key status.
            RefreshKeyStatus(keyStatus,
                !invalidityReason.HasValue
                    ? string.Empty
                    : _invalidityReasonTwoWayEnumLocalizer.GetLocalizedString((InvalidityReason)invalidityReason));
            // Re-raised so bound buttons reevaluate whether they can run against the new key
            // state.
            ChangeCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Sets the status and its description together without raising change notification.
        /// </summary>
        protected void RefreshKeyStatus(KeyStatus status, string statusDescription)
        {
            KeyStatus = status;
            Status = statusDescription;
        }
    }
}
