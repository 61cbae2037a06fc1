/*
 * Builds a command that removes the named server's connection from the connection manager; both
 * arguments are checked when the command is created, not when it executes.
 */
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Ui.Mmc.ConnectionManagement;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.UtilityCommands
{
	public static class RemoveServerCommandFactory
	{
		public static ICommand CreateRemoveServerCommand(IServerConnectionManager connectionManager, string serverName)
		{
			Guard.CheckNotNull(connectionManager, nameof(connectionManager));
			Guard.CheckNotNull(serverName, nameof(serverName));

			return new CommandSkeleton(() => connectionManager.RemoveConnection(serverName));
		}
	}
}
