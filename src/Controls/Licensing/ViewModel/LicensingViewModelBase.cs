/*
 * Shared logic for licensing view models. Status snapshots arrive either from a caller of
 * UpdateLicensingStatus, such as a loader, or from the services' LicensingStatusUpdated event
 * subscribed in the constructor. Each snapshot is pushed into the two rows before the
 * notifications fire. Derived classes must assign ActiveLicense and AdditionalLicense, because
 * updates and IsReadonly dereference both.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public abstract class LicensingViewModelBase : ViewModelBase, ILicensingStatusConsumer, ILicensingViewModel
    {
        private readonly Action _notifyLicenseUpdated;

        public event Action StatusUpdated = Actions.DoNothing;

        protected LicensingViewModelBase(Action notifyLicenseUpdated, ILicensingUiServices licensingUiServices)
        {
            _notifyLicenseUpdated = notifyLicenseUpdated;
            LicensingUiServices = licensingUiServices;

            LicensingUiServices.LicensingStatusUpdated += licensingStatus => UpdateLicensingStatus(licensingStatus);
        }

        public LicenseViewModel ActiveLicense { get; protected set; }
        public LicenseViewModel AdditionalLicense { get; protected set; }
        /// <summary>
        /// Example: an installed active key and no installed additional key give true. Either
        /// condition failing gives false.
        /// </summary>
        public bool AddingAdditionalKeyIsPossible => CanAddOrChangeAdditionalKey && !AdditionalLicense.IsInstalled;

        public virtual bool IsReadonly
        {
            set
            {
                ActiveLicense.IsReadonly = value;
                AdditionalLicense.IsReadonly = value;
            }
        }

        /// <summary>
        /// Order: the rows are updated first, then the callback runs, then StatusUpdated lets
        /// wrappers such as AllLicensesViewModel refresh, and finally this model's own properties
        /// are announced.
        /// </summary>
        public void UpdateLicensingStatus(LicensingStatusInfo2 licensingStatus)
        {
            UpdateLicenses(licensingStatus);

            _notifyLicenseUpdated();

            StatusUpdated();

            OnPropertiesChanged();
        }

        protected ILicensingUiServices LicensingUiServices { get; }

        protected virtual bool CanAddOrChangeAdditionalKey => ActiveLicense.IsInstalled;

        protected virtual void UpdateLicenses(LicensingStatusInfo2 licensingStatus)
        {
            // Active key validity comes from IsFullyFunctional on the snapshot, and the snapshot's
            // invalidity reason becomes its status text.
            ActiveLicense.Update(licensingStatus.ActiveKey, licensingStatus.IsFullyFunctional(),
                licensingStatus.InvalidityReason);
            // The additional key is always marked valid with no reason, so its status text stays
            // empty.
            AdditionalLicense.Update(licensingStatus.AdditionalKey, true);
        }
    }
}
