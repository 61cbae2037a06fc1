/*
 * Two shortcuts over ITrackableAsyncOperationPerformer. Execute runs a plain action as a tracked
 * operation with no finish action. CreateAsyncCommandExecutor exposes a tracked operation as an
 * IAsyncCommandExecuter. That command raises OperationStarted through the synchronization context
 * inside the operation body, and raises OperationCompleted or OperationFailed from the finish
 * action that the performer runs after the body.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Ui;
using Enterprise.Common.Threading;

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public static class TrackableAsyncOperationPerformerExtensions
    {
        public static void Execute(
            this ITrackableAsyncOperationPerformer asyncOperationPerformer,
            string operationCaption,
            Action operationBody,
            OperationCancellationMode cancellationMode = OperationCancellationMode.None)
        {
            asyncOperationPerformer.Execute(
                new AsyncOperation(operationCaption, _ =>
                {
                    operationBody();
                    // The plain action has no result to hand back, so the finish action is a
                    // no-op.
                    return Actions.DoNothing;
                })
                {
                    CancellationMode = cancellationMode,
                });
        }

        public static IAsyncCommandExecuter CreateAsyncCommandExecutor(
            this ITrackableAsyncOperationPerformer asyncOperationPerformer,
            string operationCaption,
            Func<IOperationTracker, Action> operationBody,
            ISynchronizationContext context)
        {
            return new TrackableAsyncCommand(
                asyncOperationPerformer,
                operationCaption,
                operationBody,
                context);
        }

        /// <summary>
        /// Keeps no executing flag: CanExecute always returns true and this class never raises
        /// CanExecuteChanged, so a second Execute is not blocked here.
        /// </summary>
        private class TrackableAsyncCommand : IAsyncCommandExecuter

        {
            private readonly ITrackableAsyncOperationPerformer _asyncOperationPerformer;
            private readonly string _operationCaption;
            private readonly Func<IOperationTracker, Action> _operationBody;
            private readonly ISynchronizationContext _context;
            public event EventHandler CanExecuteChanged = Actions.DoNothing;

            public event Action OperationStarted = Actions.DoNothing;

            public event Action OperationCompleted = Actions.DoNothing;

            public event Action<Exception> OperationFailed = Actions.DoNothing;

            public TrackableAsyncCommand(
                ITrackableAsyncOperationPerformer asyncOperationPerformer,
                string operationCaption,
                Func<IOperationTracker, Action> operationBody,
                ISynchronizationContext context)
            {
                _asyncOperationPerformer = asyncOperationPerformer;
                _operationCaption = operationCaption;
                _operationBody = operationBody;
                _context = context;
            }

            public bool CanExecute([NullIsOk] object parameter)
            {
                return true;
            }

            /// <summary>
            /// The parameter is ignored, and every call builds a new operation with Undoable
            /// cancellation mode.
            /// </summary>
            public void Execute([NullIsOk] object parameter)
            {
                _asyncOperationPerformer.Execute(
                    new AsyncOperation(_operationCaption, operationTracker =>
                    {
                        // OperationStarted is delivered through the context from inside the body,
                        // before the caller's body runs.
                        _context.Send(() => OperationStarted());
                        // Both delegates yield the finish action. The first wraps the body's own
                        // finish action so OperationCompleted follows it; the second turns a
                        // caught exception into an action that raises OperationFailed.
                        return ExceptionHandling.CriticalExceptionSafeHandle<Action>(
                            () =>
                            {
                                Action onFinishAction = _operationBody(operationTracker);

                                return () =>
                                {
                                    onFinishAction();
                                    OperationCompleted();
                                };
                            },
                            exception => () =>
                            {
                                OperationFailed(exception);
                            });
                    })
                    {
                        CancellationMode = OperationCancellationMode.Undoable,
                    });
            }
        }
    }
}
