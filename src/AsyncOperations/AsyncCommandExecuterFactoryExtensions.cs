/*
 * Lets a plain Action become an async command executer by first wrapping it in a CommandSkeleton.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public static class AsyncCommandExecuterFactoryExtensions
    {
        public static IAsyncCommandExecuter CreateAsyncCommandExecuter(
            this AsyncCommandExecuterFactory factory,
            Action action)
        {
            return factory.CreateAsyncCommandExecuter(new CommandSkeleton(action));
        }
    }
}
