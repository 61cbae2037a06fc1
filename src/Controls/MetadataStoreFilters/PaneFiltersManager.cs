/*
 * Ties a filters view model to the console host: filters are saved whenever the host raises
 * Hiding, and Load applies them through the dispatcher context. Dispose unsubscribes from Hiding,
 * and until then the host keeps calling SaveFilters on every hide.
 */
using System;

using Enterprise.Common.Threading;
using Enterprise.Configuration;


namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public class PaneFiltersManager : IDisposable, ILoader
    {
        public PaneFiltersManager(FiltersViewModel filtersViewModel, IMmcControlHost mmcControlHost, ISynchronizationContext dispatcherContext)
        {
            _filtersViewModel = filtersViewModel;
            _mmcControlHost = mmcControlHost;
            _dispatcherContext = dispatcherContext;

            _mmcControlHost.Hiding += SaveFilters;
        }

        public void Dispose()
        {
            _mmcControlHost.Hiding -= SaveFilters;
        }

        public void Load()
        {
            // ApplyFilters runs through the dispatcher context rather than directly on the thread
            // that calls Load.
            _dispatcherContext.Send(() =>
            {
                _filtersViewModel.ApplyFilters();
            });
        }

        private void SaveFilters()
        {
            _filtersViewModel.SaveFilters();
        }

        private readonly FiltersViewModel _filtersViewModel;
        private readonly IMmcControlHost _mmcControlHost;
        private readonly ISynchronizationContext _dispatcherContext;
    }
}
