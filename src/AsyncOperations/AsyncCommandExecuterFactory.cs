/*
 * Holds the error presenter and the job and UI executers so a command can be wrapped in an
 * AsyncCommandExecuter without passing them again. Every executer it creates shares these three
 * services.
 */
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public sealed class AsyncCommandExecuterFactory
    {
        private readonly IUiJobExecuter _uiJobExecuter;
        private readonly IJobExecuter _executer;
        private readonly IGeneralErrorPresenter _errorPresenter;

        public AsyncCommandExecuterFactory(
            IGeneralErrorPresenter errorPresenter,
            IJobExecuter executer,
            IUiJobExecuter uiJobExecuter)
        {
            _errorPresenter = errorPresenter;
            _executer = executer;
            _uiJobExecuter = uiJobExecuter;
        }

        /// <summary>
        /// Each call returns a new executer with its own executing flag, so two wrappers of the
        /// same command don't block each other.
        /// </summary>
        public IAsyncCommandExecuter CreateAsyncCommandExecuter(ICommand command)
        {
            return new AsyncCommandExecuter(
                _uiJobExecuter,
                command,
                _executer,
                _errorPresenter);
        }
    }
}
