/*
 * Declares an operator for a remote task: run and abort command executers, starting and stopping
 * watching, requesting updates, and two events for state updates.
 */
namespace Enterprise.Ui.Mmc.Presentation.TaskManaging
{
    using System;

    using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

    public interface IAsyncRemoteTaskOperator
    {
        IAsyncCommandExecuter Run { get; }
        IAsyncCommandExecuter Abort { get; }

        void StartWatching();
        void StopWatching();
        void RequestUpdate();

        event EventHandler<TaskStateUpdatedEventArgs> TaskStateUpdated;
        event Action StateUpdating;
    }
}
