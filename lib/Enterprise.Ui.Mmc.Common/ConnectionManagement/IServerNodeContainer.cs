namespace Enterprise.Ui.Mmc.ConnectionManagement
{
	using Microsoft.ManagementConsole;

	/// <summary>
	/// Holds the scope nodes of the connected servers.
	/// </summary>
	public interface IServerNodeContainer
	{
		ScopeNode GetServerNode(string serverName);
	}
}
