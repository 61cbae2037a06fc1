/*
 * Describes one tracked background operation: a caption, a body that takes an IOperationTracker
 * and returns a finish action, and an optional final action. A performer sets up tracking from
 * Caption, CancellationMode and TotalWork. It calls ExecuteOperationBody, runs the returned finish
 * action, and then calls SynchronouslyExecuteOnComplete.
 */
using System;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public sealed class AsyncOperation
    {
        private readonly Func<IOperationTracker, Action> _operationBody;
        private readonly Action _finallyOperation;

        public AsyncOperation(string caption, Func<IOperationTracker, Action> operationBody)
            : this(caption, operationBody, Actions.DoNothing)
        { }

        public AsyncOperation(string caption, Func<IOperationTracker, Action> operationBody, Action finallyOperation)
        {
            StartStageText = String.Empty;
            Caption = caption;
            // Wrapped by ToNotNullResultGuarded before being stored; ExecuteOperationBody calls
            // the wrapped delegate.
            _operationBody = operationBody.ToNotNullResultGuarded();
            _finallyOperation = finallyOperation;
        }

        public string Caption
        {
            get;
            private set;
        }

        public string StartStageText
        {
            // Readable only inside the class. It starts empty and is written to the tracker's
            // current stage caption just before the body runs.
            private get;
            set;
        }

        public OperationCancellationMode CancellationMode
        {
            get;
            set;
        }

        public int TotalWork
        {
            get;
            set;
        }

        /// <summary>
        /// Runs the final action given to the constructor; the two-argument constructor leaves it a
        /// no-op.
        /// </summary>
        public void SynchronouslyExecuteOnComplete()
        {
            _finallyOperation();
        }

        public Action ExecuteOperationBody(IOperationTracker operationTracker)
        {
            operationTracker.CurrentStageCaption = StartStageText;
            return _operationBody(operationTracker);
        }
    }
}
