namespace Enterprise.Ui.Mmc.ConnectionManagement
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Keeps the servers the console is connected to.
	/// </summary>
	public interface IServerConnectionManager
	{
		event Action<string> ConnectionAdded;

		event Action<string> ConnectionRemoved;

		IEnumerable<string> ConnectedServers { get; }

		/// <summary>
		/// Asks the user for a server and connects to it.
		/// </summary>
		void CreateConnection();

		void RemoveConnection(string serverName);
	}
}
