/*
 * Wraps an ICommand so it runs as a job on an IJobExecuter, with CanExecute false while a run is
 * in flight. Start, completion and failure are raised as events. Completion and failure are queued
 * through the UI job executer, and a failure also goes to the error presenter. The wrapped
 * command's CanExecuteChanged is relayed, so bindings react to both the inner state and the
 * executing flag.
 */
using System;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public interface IAsyncCommandExecuter : ICommand
    {
        event Action OperationStarted;
        event Action OperationCompleted;
        event Action<Exception> OperationFailed;
    }

    public class AsyncCommandExecuter : IAsyncCommandExecuter
    {
        private bool _executing;
        private readonly IUiJobExecuter _uiJobExecuter;

        private readonly ICommand _command;
        private readonly IJobExecuter _executer;
        private readonly IGeneralErrorPresenter _errorPresenter;
        /// <summary>
        /// Kept in a field so the same delegate instance is the one attached to the inner command's
        /// CanExecuteChanged.
        /// </summary>
        private readonly EventHandler _canExecuteChangedEventHandler;

        public event EventHandler CanExecuteChanged = Actions.DoNothing;

        public event Action OperationStarted = Actions.DoNothing;

        public event Action OperationCompleted = Actions.DoNothing;

        public event Action<Exception> OperationFailed = Actions.DoNothing;

        public AsyncCommandExecuter(
            IUiJobExecuter uiJobExecuter,
            ICommand command,
            IJobExecuter executer,
            IGeneralErrorPresenter errorPresenter)
        {
            _uiJobExecuter = uiJobExecuter;
            _command = command;
            _executer = executer;
            _errorPresenter = errorPresenter;

            _canExecuteChangedEventHandler =
                (_, __) => RaiseCanExecuteChanged();

            command.CanExecuteChanged += _canExecuteChangedEventHandler;

            // These assignments replace the empty default handlers, so the flag update runs before
            // any handler added later with +=.
            OperationStarted = () =>
            {
                Executing = true;
            };
            OperationCompleted = () =>
            {
                Executing = false;
            };
            OperationFailed = _ =>
            {
                Executing = false;
            };
        }

        /// <summary>
        /// Uses the no-op presenter, so a failure only raises OperationFailed.
        /// </summary>
        public AsyncCommandExecuter(
            IUiJobExecuter uiJobExecuter,
            ICommand command,
            IJobExecuter executer)
            : this(
            uiJobExecuter,
            command,
            executer,
            EmptyErrorPresenter.Instance)
        { }

        /// <summary>
        /// The action returned by GetAwaiter is not invoked here.
        /// </summary>
        public void Execute([NullIsOk] object parameter = null)
        {
            GetAwaiter(parameter);
        }

        public bool CanExecute([NullIsOk] object parameter)
        {
            return !Executing && _command.CanExecute(parameter);
        }

        /// <summary>
        /// Returns a no-op when the command can't run, for example on a second call while the first
        /// is in flight. Otherwise OperationStarted sets the executing flag on the calling thread
        /// before the job is handed to the executer, so a repeat call right after sees CanExecute
        /// false.
        /// </summary>
        protected Action GetAwaiter([NullIsOk] object parameter)
        {
            if (!CanExecute(parameter))
            {
                return Actions.DoNothing;
            }
            OperationStarted();
            return _executer.GetJobAwaiter(() =>
            {
                try
                {
                    _command.Execute(parameter);
                    // Completion is queued only after Execute returns normally. An exception skips
                    // it and takes the catch path, which clears the flag through OperationFailed
                    // and then presents the error.
                    _uiJobExecuter.Add(() => OperationCompleted());
                }
                catch (Exception exception)
                {
                    _uiJobExecuter.Add(() =>
                    {
                        OperationFailed(exception);
                        _errorPresenter.PresentError(exception);
                    });   
                }
            });
        }

        private bool Executing
        {
            get
            {
                return _executing;
            }
            set
            {
                // Raising only on a real change avoids repeated CanExecuteChanged notifications
                // when the flag is set to the value it already has.
                if (_executing == value)
                {
                    return;
                }
                _executing = value;
                RaiseCanExecuteChanged();
            }
        }

        private void RaiseCanExecuteChanged()
        {
            CanExecuteChanged(this, EventArgs.Empty);
        }

        private sealed class EmptyErrorPresenter : IGeneralErrorPresenter
        {
            public static readonly EmptyErrorPresenter Instance = new EmptyErrorPresenter();

            private EmptyErrorPresenter()
            {
            }

            public void PresentError(Exception exception)
            {
            }
        }
    }
}
