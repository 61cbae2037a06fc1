/*
 * Runs an AsyncOperation as a job while a progress reporter is set up from its caption,
 * cancellation mode and total work. The job stores either the finish action returned by the body
 * or an action that presents the caught exception, and it reports completion on both paths. After
 * RunProgressReporter returns, the finish action and then the operation's final action run on the
 * calling thread. The reporter is disposed at the end.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Ui;
using Enterprise.Common.Threading;

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public sealed class TrackableAsyncOperationPerformer : ITrackableAsyncOperationPerformer
    {
        private readonly IOperationProgressReporterFacility _facility;
        private readonly IJobExecuter _jobExecuter;
        private readonly IGeneralErrorPresenter _errorPresenter;

        public TrackableAsyncOperationPerformer(IOperationProgressReporterFacility facility, IJobExecuter jobExecuter, IGeneralErrorPresenter errorPresenter)
        {
            _facility = facility;
            _jobExecuter = jobExecuter;
            _errorPresenter = errorPresenter;
        }

        public void Execute(AsyncOperation asyncOperation)
        {
            using (IOperationProgressReporter progressTracker = CreateProgressTrackerForOperation(asyncOperation))
            {
                // Shared with the job through the closure and read after RunProgressReporter
                // returns. That call must not return before the job assigns it, or the no-op
                // default runs instead.
                Action onFinishAction = Actions.DoNothing;
                _jobExecuter.Add(() =>
                {
                    try
                    {
                        onFinishAction = asyncOperation.ExecuteOperationBody(progressTracker);
                    }
                    catch (Exception exception)
                    {
                        // The error is presented later, when onFinishAction is called below, not
                        // inside the job.
                        onFinishAction = () => _errorPresenter.PresentError(exception);
                    }
                    finally
                    {
                        // Being in finally, this signals completion to the reporter whether the
                        // body succeeded or threw.
                        progressTracker.ReportCompletion();
                    }
                });

                _facility.RunProgressReporter(progressTracker);

                onFinishAction();

                asyncOperation.SynchronouslyExecuteOnComplete();
            }
        }

        private IOperationProgressReporter CreateProgressTrackerForOperation(AsyncOperation operation)
        {
            IOperationProgressReporter progressReporter = _facility.CreateProgressReporter(
                operation.Caption,
                operation.CancellationMode);
            progressReporter.TotalWork = operation.TotalWork;
            return progressReporter;
        }
    }
}
