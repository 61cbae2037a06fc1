/*
 * States that IRemoteTaskOperator.GetState reports: not running or running.
 */
namespace Enterprise.Scheduling.Remote
{
	public enum TaskState
	{
		NotRunning,
		Running
	}
}
