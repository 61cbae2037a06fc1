/*
 * Loads the licensing status through the async loader base. GetDataApplier reads the status when
 * it is called and returns an action that hands that snapshot to the consumer. The base class and
 * the UI job executer decide when each part runs.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Persistence;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public sealed class LicenseStatusLoader : AsyncDataLoaderBase
    {
        private readonly ILicensingStatusProvider _licensingStatusProvider;
        private readonly ILicensingStatusConsumer _licensingStatusConsumer;

        public LicenseStatusLoader(ILicensingStatusProvider licensingStatusProvider,
            IUiJobExecuter uiJobExecuter,
            ILicensingStatusConsumer licensingStatusConsumer)
            : base(uiJobExecuter)
        {
            _licensingStatusProvider = licensingStatusProvider;
            _licensingStatusConsumer = licensingStatusConsumer;
        }

        protected override Action GetDataApplier()
        {
            // The read happens when GetDataApplier runs, not when the returned action runs, so the
            // consumer receives the snapshot taken here.
            var licensingStatusInfo = _licensingStatusProvider.GetLicensingStatusInfo();
            return () => { _licensingStatusConsumer.UpdateLicensingStatus(licensingStatusInfo); };
        }
    }
}
