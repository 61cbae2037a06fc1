/*
 * Records how a performer uses the progress-reporter facility. Each CreateProgressReporter call
 * builds a Reporter carrying the title, cancellation mode and the facility's current ShouldStop,
 * and keeps it in Reporters. RunProgressReporter blocks until that reporter's ReportCompletion
 * sets its event, giving up after ten seconds, and then appends "run ended" to Log. Tests write
 * their own entries to the same Log, so its order shows when the run ended relative to their
 * actions.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.AsyncOperations
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using Enterprise.Common;
	using Xunit;

	/// <summary>A caller's progress-reporter facility: records its reporters and runs each until it reports completion.</summary>
	public sealed class RecordingProgressReporterFacility : IOperationProgressReporterFacility
	{
		public readonly List<Reporter> Reporters = new List<Reporter>();

		public readonly List<string> Log = new List<string>();

		public bool ShouldStop { get; set; }

		public IOperationProgressReporter CreateProgressReporter(string operationTitle, OperationCancellationMode cancellationMode)
		{
			// ShouldStop is copied as a value when the reporter is made, so changing the
			// facility's flag later does not reach reporters that already exist.
			var reporter = new Reporter { Title = operationTitle, CancellationMode = cancellationMode, ShouldStop = ShouldStop };
			Reporters.Add(reporter);
			return reporter;
		}

		public void RunProgressReporter(IOperationProgressReporter progressReporter)
		{
			// The cast expects a reporter made by this facility; if completion is not reported
			// within ten seconds, the assertion fails instead of waiting forever.
			Assert.True(((Reporter)progressReporter).Completed.WaitOne(TimeSpan.FromSeconds(10)));
			Log.Add("run ended");
		}

		public sealed class Reporter : IOperationProgressReporter
		{
			/// <summary>
			/// A manual-reset event stays signalled once set, so a wait that starts after
			/// completion was reported still returns at once.
			/// </summary>
			public readonly ManualResetEvent Completed = new ManualResetEvent(false);

			public string Title;

			public OperationCancellationMode CancellationMode;

			/// <summary>
			/// Set by Dispose, so tests can check that the performer disposed the reporter after
			/// the run.
			/// </summary>
			public bool Disposed;

			public bool ShouldStop { get; set; }

			public string CurrentStageCaption { get; set; }

			public int TotalWork { get; set; }

			public void ReportCompletion() => Completed.Set();

			public void Dispose() => Disposed = true;
		}
	}
}
