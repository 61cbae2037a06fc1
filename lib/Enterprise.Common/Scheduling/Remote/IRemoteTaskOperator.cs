namespace Enterprise.Scheduling.Remote
{
	/// <summary>
	/// Operates a scheduled task on a remote server.
	/// </summary>
	public interface IRemoteTaskOperator
	{
		void Run();

		void Abort();

		TaskState GetState();
	}
}
