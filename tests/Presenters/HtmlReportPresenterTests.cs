/*
 * Tests presenting an HTML report. The body fetched inside a tracked async operation is written to
 * a temp file named from the report name and the creation time, registered for cleanup, and opened
 * through the shell launcher. A failed, empty or stopped fetch must open nothing, and a failure
 * must reach the error presenter.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Presenters
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using Enterprise.Common;
	using Enterprise.Common.Helpers;
	using Enterprise.Common.Localizing;
	using Enterprise.Common.Services;
	using Enterprise.Statistics;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.Presenters;
	using Enterprise.Ui.Mmc.Presentation.Tests.AsyncOperations;
	using Xunit;

	public sealed class HtmlReportPresenterTests
	{
		/// <summary>
		/// A fixed creation time, so the time-stamped file name can be predicted.
		/// </summary>
		private static readonly DateTime CreationTime = new DateTime(2021, 3, 4, 15, 6, 7);

		private readonly RecordingProgressReporterFacility _facility = new RecordingProgressReporterFacility();
		private readonly RecordingNotifier _errors = new RecordingNotifier();
		private readonly ShellLauncher _shell = new ShellLauncher();
		private readonly TempFilesCollector _tempFiles = new TempFilesCollector();

		private sealed class ShellLauncher : IShellLauncher
		{
			public readonly List<string> Paths = new List<string>();

			public void Launch(string path) => Paths.Add(path);
		}

		/// <summary>
		/// The performer runs inline with a recording progress facility and the error recorder, so
		/// each call finishes before TryPresentReport returns.
		/// </summary>
		private HtmlReportPresenter CreatePresenter() => new HtmlReportPresenter(
			new TrackableAsyncOperationPerformer(_facility, new InlineExecuter(), _errors), ResourceProvider.Default, CultureInfo.InvariantCulture, null, _tempFiles, _shell);

		[Fact]
		public void FetchedReportIsWrittenToACollectedTempFileAndOpened()
		{
			// A GUID in the name keeps the temp file unique between runs.
			var report = new Report("Traffic " + Guid.NewGuid(), "<html/>");

			CreatePresenter().TryPresentReport(() => report, CreationTime);

			string path = Assert.Single(_shell.Paths);
			// The expected path is the temp folder plus the time-stamped name and an .html
			// extension.
			Assert.Equal(Path.Combine(Path.GetTempPath(), ReportFileNameBuilder.BuildReportNameWithTimeStamp(report.Name, CreationTime, CultureInfo.InvariantCulture) + ".html"), path);
			Assert.Equal("<html/>", File.ReadAllText(path));
			Assert.Equal("Loading the report...", _facility.Reporters[0].Title);
			Assert.Equal(OperationCancellationMode.AutomaticWithoutWarning, _facility.Reporters[0].CancellationMode);
			// Disposing the collector is expected to delete the written file.
			_tempFiles.Dispose();
			Assert.False(File.Exists(path));
		}

		[Fact]
		public void StoppedOrFailedFetchOpensNothing()
		{
			var presenter = CreatePresenter();

			// A thrown fetch error is expected to be reported as it is, and a null report to
			// surface as a ContractViolationException. A stopped operation produces neither a file
			// nor an error.
			presenter.TryPresentReport(() => { throw new TimeoutException(); }, CreationTime);
			presenter.TryPresentReport(() => null, CreationTime);
			_facility.ShouldStop = true;
			presenter.TryPresentReport(() => new Report("Stopped", "body"), CreationTime);

			Assert.Empty(_shell.Paths);
			Assert.Collection(_errors.Errors, error => Assert.IsType<TimeoutException>(error), error => Assert.IsType<ContractViolationException>(error));
		}
	}
}
