/*
 * Design-time sample data for the licensing views. Each public static field holds an
 * AllLicensesViewModel built from fixed LicenseKeyInfo2 values, disabled commands and a loopback
 * resource provider. The nested LicensingViewModel implements ILicensingViewModel without any
 * services: its IsReadonly setter ignores the value and nothing here raises StatusUpdated. Some
 * fields share a builder: BaseAdditionalKeys uses the same one as AllKeys, and
 * OneBaseFunctionalityKey the same as BaseKeys. Each call still builds new instances.
 */
using System;
using Enterprise.Common;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Common.Licensing;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public static class LicensingDesignTime
    {
        private static AllLicensesViewModel CreateAllKeys()
        {
            // Both rows come from the present-license builder, so they hold identical key data and
            // differ only in header.
            return new AllLicensesViewModel(new LicensingViewModel(CreatePresentLicense("base"), CreatePresentLicense("base additional")));
        }

        private static AllLicensesViewModel CreateBaseAdditionalKeys()
        {
            return CreateAllKeys();
        }

        private static AllLicensesViewModel CreateNoKeys()
        {
            // With the active row built by the absent-license builder,
            // AddingAdditionalKeyIsPossible comes out false, since it requires an installed active
            // license.
            return new AllLicensesViewModel(new LicensingViewModel(CreateAbsentLicense(), CreateAbsentLicense()));
        }

        private static AllLicensesViewModel CreateBaseAndAdditionalKeys()
        {
            return new AllLicensesViewModel(new LicensingViewModel(CreatePresentLicense("active license"), CreatePresentLicense("additional")));
        }

        private static AllLicensesViewModel CreateBaseKeys()
        {
            // A present active row and an absent additional row are the one combination here that
            // can make AddingAdditionalKeyIsPossible true.
            return new AllLicensesViewModel(new LicensingViewModel(CreatePresentLicense("active license"), CreateAbsentLicense()));
        }

        private static AllLicensesViewModel CreateOneBaseFunctionalityKey()
        {
            return CreateBaseKeys();
        }

        private static LicenseViewModel CreateAbsentLicense(string header = "additional")
        {
            var license = new LicenseViewModel(header, CommandSkeleton.Disabled, CommandSkeleton.Disabled, new ResourceProviderLoopback());
            // Both builders pass isKeyValid true, so KeyStatus is Valid, yet they also pass an
            // invalidity reason, so the status text still shows that reason's localized string.
            license.Update(new LicenseKeyInfo2(LicenseKeyType.Ekom, default(DateTime), 0, "owner", 0, "additional number", false, 0, false, DateTime.MinValue, SubscriptionInfo.Absent, string.Empty, string.Empty), 
                true, InvalidityReason.LicensesCountMismatch);
            return license;
        }

        private static LicenseViewModel CreatePresentLicense(string header = "active license")
        {
            var license = new LicenseViewModel(header, CommandSkeleton.Disabled, CommandSkeleton.Disabled, new ResourceProviderLoopback());
            license.Update(new LicenseKeyInfo2(LicenseKeyType.Stub, DateTime.Now, 0, "owner", 10, "number", true, 0, false, DateTime.MinValue, SubscriptionInfo.Absent, string.Empty, string.Empty),
                true, InvalidityReason.LicensesCountMismatch);
            return license;
        }

        public static readonly AllLicensesViewModel NoKeys = CreateNoKeys();
        public static readonly AllLicensesViewModel OneBaseFunctionalityKey = CreateOneBaseFunctionalityKey();
        public static readonly AllLicensesViewModel BaseKeys = CreateBaseKeys();
        public static readonly AllLicensesViewModel BaseAndAdditional = CreateBaseAndAdditionalKeys();
        public static readonly AllLicensesViewModel BaseAdditionalKeys = CreateBaseAdditionalKeys();
        public static readonly AllLicensesViewModel AllKeys = CreateAllKeys();

        public class LicensingViewModel : ILicensingViewModel
        {
            public event Action StatusUpdated = Actions.DoNothing;

            public LicensingViewModel(LicenseViewModel activeLicense, LicenseViewModel additionalLicense)
            {
                ActiveLicense = activeLicense;
                AdditionalLicense = additionalLicense;
            }

            public LicenseViewModel ActiveLicense { get; }

            public LicenseViewModel AdditionalLicense { get; }

            /// <summary>
            /// The value is discarded, so readonly mode has no effect on the samples.
            /// </summary>
            public bool IsReadonly { set { } }

            /// <summary>
            /// Mirrors the rule in LicensingViewModelBase with its default
            /// CanAddOrChangeAdditionalKey.
            /// </summary>
            public bool AddingAdditionalKeyIsPossible
                => ActiveLicense.IsInstalled && !AdditionalLicense.IsInstalled;
        }
    }
}
