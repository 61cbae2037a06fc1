/*
 * Registers the licensing node's shared objects as singletons in a lite container: the base
 * licensing view model, its UI services and a status loader. The status loader aggregates one
 * persistence manager, which loads status from the base licensing provider into the view model,
 * plus the optional additional manager. Dependencies arrive as factories and are called inside the
 * creation methods.
 */
using Enterprise.Common;
using Enterprise.Common.Collections;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Configuration;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Containers
{
    public sealed class LicensingNodeCommonContainer : LiteContainerBase
    {
        private readonly Func<IResourceProvider> _resourceProvider;
        private readonly Func<ILicensingProvider> _baseLicensesProvider;
        private readonly Func<IUiJobExecuter> _uiJobExecuter;
        private readonly Action _notifyLicensesUpdated;
        private readonly Func<IPersistenceManager> _additionalManager;
        private readonly Func<Func<string>,Func<string>, LicensingUiServices> _licensingUiServiceCreator;

        public LicensingNodeCommonContainer(
            ILiteContainerContentManager container,
            Func<Func<string>, Func<string>, LicensingUiServices> licensingUiServiceCreator,
            Func<IResourceProvider> resourceProvider,
            Func<IUiJobExecuter> uiJobExecuter,
            Func<ILicensingProvider> baseLicensesProvider,
            Action notifyLicensesUpdated,
            [NullIsOk] Func<IPersistenceManager> additionalManager = null)
            : base(container)
        {
            _resourceProvider = resourceProvider;
            _uiJobExecuter = uiJobExecuter;
            _baseLicensesProvider = baseLicensesProvider;
            _licensingUiServiceCreator = licensingUiServiceCreator;
            _additionalManager = additionalManager;
            _notifyLicensesUpdated = notifyLicensesUpdated;

            // The method group resolves to the parameterless CreateStatusLoader overload, the one
            // that matches Func<IPersistenceManager>.
            StatusLoader = RegisterSingleton<IPersistenceManager>(CreateStatusLoader);

            BaseLicensesViewModel = RegisterSingleton<LicensingViewModelBase>(CreateBaseLicensingViewModel);

            BaseLicensesUiServices = RegisterSingleton<LicensingUiServices>(GetBaseLicensesUiServices);
        }

        public Func<IPersistenceManager> StatusLoader { get; private set; }

        public Func<LicensingUiServices> BaseLicensesUiServices { get; }


        public Func<LicensingViewModelBase> BaseLicensesViewModel { get; }

        private string GetDeleteActiveBaseLicenseQuestion()
        {
            return _resourceProvider().GetString_Licensing_DeleteLicenseQuestion();
        }

        /// <summary>
        /// Both delete prompts return the same resource string.
        /// </summary>
        private string GetDeleteAdditionalBaseLicenseQuestion()
        {
            return GetDeleteActiveBaseLicenseQuestion();
        }

        private IPersistenceManager CreateStatusLoader(
            ILicensingStatusConsumer consumer,
            ILicensingStatusProvider provider)
        {
            return new LicenseStatusLoader(provider, _uiJobExecuter(), consumer).ConvertToLoadOnlyPersistenceManager();
        }

        private IEnumerable<IPersistenceManager> CreateStatusLoaderPersistenceManagers()
        {
            // A one-element sequence pairs the view model with the base provider. Both are cast at
            // run time, so the view model must implement ILicensingStatusConsumer and the provider
            // ILicensingStatusProvider, or an InvalidCastException follows.
            var managers = from t in new[]
                                         {
                                             new { Consumer = BaseLicensesViewModel(), Provider = _baseLicensesProvider() }
                                         }
                           select CreateStatusLoader((ILicensingStatusConsumer)t.Consumer, (ILicensingStatusProvider)t.Provider);
            // The additional manager is optional; when it is null, only the base status loader is
            // aggregated.
            if(_additionalManager != null)
            {
                managers = managers.Concat(
                    _additionalManager().Yield());
            }

            // ToArray runs the query here, so the view model and provider factories are called at
            // this point.
            return managers.ToArray();
        }

        private IPersistenceManager CreateStatusLoader()
        {
            var managers = CreateStatusLoaderPersistenceManagers();
            return new PersistenceManagerAggregator(false, managers.ToArray());
        }

        private LicensingViewModel CreateBaseLicensingViewModel()
        {
            // The UI services come through the BaseLicensesUiServices factory registered in the
            // constructor.
            return new LicensingViewModel(
                _resourceProvider(),
                _notifyLicensesUpdated,
                BaseLicensesUiServices());
        }

        private LicensingUiServices GetBaseLicensesUiServices()
        {
            // The questions are passed as delegates, so each text is read from the resource
            // provider when it is asked for.
            return _licensingUiServiceCreator(
                GetDeleteActiveBaseLicenseQuestion,
                GetDeleteAdditionalBaseLicenseQuestion);
        }
    }
}
