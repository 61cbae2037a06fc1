/*
 * Exposes a remote task operator's Run as an always-enabled command; Execute ignores its parameter
 * and calls Run on the calling thread, and CanExecuteChanged is never raised.
 */
using System;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Scheduling.Remote;

namespace Enterprise.Ui.Mmc.Presentation.TaskManaging
{
	public sealed class RemoteTaskOperatorCommand : ICommand
	{
		private readonly IRemoteTaskOperator _remoteTaskOperator;

		public event EventHandler CanExecuteChanged = Actions.DoNothing;

		public RemoteTaskOperatorCommand(IRemoteTaskOperator taskOperator)
		{
			_remoteTaskOperator = taskOperator;
		}

		#region ICommand implementation

		public void Execute([NullIsOk] object parameter)
		{
			_remoteTaskOperator.Run();
		}

		public bool CanExecute([NullIsOk] object parameter)
		{
			return true;
		}

		#endregion
	}
}
