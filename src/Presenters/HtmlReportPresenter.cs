/*
 * Presents a report as an HTML file: the body is written to a uniquely named .html file in the
 * temp folder and then opened through the shell launcher. The base class adds the file to the
 * temp-file collector between these two steps.
 */
using System;
using System.IO;
using Enterprise.Common;
using Enterprise.Common.IO;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services;
using Enterprise.Statistics;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
    public sealed class HtmlReportPresenter : ReportPresenter
    {
        public HtmlReportPresenter(ITrackableAsyncOperationPerformer operationPerformer, IResourceProvider resourceProvider, IFormatProvider formatProvider, ICurrentTimeProvider currentTimeProvider, TempFilesCollector tempFilesCollector, IShellLauncher shellLauncher) : base(operationPerformer, resourceProvider, formatProvider, currentTimeProvider, tempFilesCollector)
        {
            _shellLauncher = shellLauncher;
        }

        protected override string CreateReportFile(Report report, DateTime reportCreationTime)
        {
            // The name combines the report name with its creation timestamp, and GetUniqueFileName
            // builds the full path from the temp folder, that name and the extension.
            var filePath = PathExtensions.GetUniqueFileName(Path.GetTempPath(), CreateReportName(report, reportCreationTime), ".html");
            File.WriteAllText(filePath, report.Body);
            return filePath;
        }

        protected override void OpenReportFile(string reportFilePath)
        {
            _shellLauncher.Launch(reportFilePath);
        }

        private readonly IShellLauncher _shellLauncher;
    }
}
