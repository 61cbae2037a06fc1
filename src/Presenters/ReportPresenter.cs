/*
 * Shared flow for showing a report as a file. PresentReport asks the subclass to create the file,
 * adds the path to the temp-file collector, then asks the subclass to open it. TryPresentReport
 * fetches the report inside a tracked async operation that shows a loading message. The operation
 * returns an action to run afterwards, which is either PresentReport or a no-op.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Helpers;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services;
using Enterprise.Statistics;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
    public abstract class ReportPresenter : IReportPresenter
    {
        protected abstract string CreateReportFile(Report report, DateTime reportCreationTime);
        protected abstract void OpenReportFile(string reportFilePath);

        protected ReportPresenter(ITrackableAsyncOperationPerformer operationPerformer, IResourceProvider resourceProvider, IFormatProvider formatProvider, ICurrentTimeProvider currentTimeProvider, TempFilesCollector tempFilesCollector)
        {
            _operationPerformer = operationPerformer;
            _resourceProvider = resourceProvider;
            _formatProvider = formatProvider;
            _currentTimeProvider = currentTimeProvider;
            _tempFilesCollector = tempFilesCollector;
        }

        public void PresentReport(Report report, DateTime reportCreationTime)
        {
            var reportFilePath = CreateReportFile(report, reportCreationTime);
            // The path is added before opening, so the file is already in the collector if
            // OpenReportFile throws.
            _tempFilesCollector.Add(reportFilePath);
            OpenReportFile(reportFilePath);
        }

        public void TryPresentReport(Func<Report> getReport, DateTime reportCreationTime)
        {
            // getReport is wrapped by ToNotNullResultGuarded before it runs inside the operation.
            var guardedGetReport = getReport.ToNotNullResultGuarded();
            _operationPerformer.Execute(new AsyncOperation(EnterpriseResourcesStringsResourceProviderHelper.GetString_Report_LoadingReport(_resourceProvider), 
                tracker =>
                {
                    var report = guardedGetReport();
                    // If a stop was requested while the report was being fetched, a no-op is
                    // returned, so no file is written or opened.
                    return tracker.ShouldStop ? new Action(Actions.DoNothing) : () => PresentReport(report, reportCreationTime);
                })
            {
                CancellationMode = OperationCancellationMode.AutomaticWithoutWarning
            });
        }

        public void TryPresentReport(Func<Report> getReport)
        {
            // The timestamp is taken when this is called, not when the report finishes loading.
            TryPresentReport(getReport, _currentTimeProvider.GetCurrentLocalTime());
        }

        protected string CreateReportName(Report report, DateTime reportCreationTime)
        {
            return ReportFileNameBuilder.BuildReportNameWithTimeStamp(report.Name, reportCreationTime, _formatProvider);
        }

        private readonly ITrackableAsyncOperationPerformer _operationPerformer;
        private readonly IResourceProvider _resourceProvider;
        private readonly IFormatProvider _formatProvider;
        private readonly ICurrentTimeProvider _currentTimeProvider;
        private readonly TempFilesCollector _tempFilesCollector;
    }
}
