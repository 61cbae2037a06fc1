/*
 * Drives the root pane view model inside a hosted test snap-in against one fake that is both
 * connection manager and server node container. It checks that the server list follows added and
 * removed connections, that selecting a server moves the console to that server's node, and that
 * the selected server's remove action reaches the actions pane.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc.ConnectionManagement;
	using Enterprise.Ui.Mmc.Presentation.MmcActions;
	using Enterprise.Ui.Mmc.Presentation.Tests.SnapIns;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Microsoft.ManagementConsole;
	using Xunit;

	/// <summary>
	/// Tests in one xUnit collection share its fixture and do not run in parallel with each other.
	/// </summary>
	[Collection(SnapInHostCollection.Name)]
	public sealed class RootPaneViewModelTests
	{
		/// <summary>A caller's connection manager and server nodes; "Add server" connects to beta.</summary>
		private sealed class Servers : IServerConnectionManager, IServerNodeContainer
		{
			/// <summary>
			/// Each instance starts connected to alpha; the list is public so a test can see what
			/// the pane removed.
			/// </summary>
			public readonly List<string> Connected = new List<string> { "alpha" };
			private readonly Dictionary<string, ScopeNode> _nodes = new Dictionary<string, ScopeNode>();

			public event Action<string> ConnectionAdded = delegate { };

			public event Action<string> ConnectionRemoved = delegate { };

			public IEnumerable<string> ConnectedServers => Connected;

			public void CreateConnection()
			{
				Connected.Add("beta");
				ConnectionAdded("beta");
			}

			public void RemoveConnection(string serverName)
			{
				Connected.Remove(serverName);
				ConnectionRemoved(serverName);
			}

			public ScopeNode GetServerNode(string serverName) =>
				_nodes.TryGetValue(serverName, out var node) ? node : _nodes[serverName] = new ScopeNode(true);
		}

		private readonly Servers _servers = new Servers();

		private ResultView ShowRootPane(TestSnapIn snapIn, RootPaneViewModel rootPane)
		{
			// The control node's factory hands its host to the pane and returns an empty control;
			// the container and manager are set only after the view is shown.
			var view = SnapInHost.ShowView(snapIn, new ControlNode(new RecordingNotifier(), snapIn.ShutdownLock, host =>
			{
				rootPane.MmcControlHost = host;
				return new Control();
			}));
			rootPane.ServerNodeContainer = _servers;
			rootPane.ServerConnectionManager = _servers;
			return view;
		}

		[Fact]
		public void RootPaneListsConnectedServersAddsRemovesAndSelectsThem()
		{
			using (var snapIn = TestSnapIn.Start())
			{
				var rootPane = new RootPaneViewModel(TestSnapIn.Texts, null);
				ShowRootPane(snapIn, rootPane);

				rootPane.AddServerCommand.Execute(null);
				Assert.Equal(new[] { "alpha", "beta" }, rootPane.Servers.Select(server => server.ServerName));

				rootPane.Servers[1].SelectCommand.Execute(null);
				Assert.Same(_servers.GetServerNode("beta"), snapIn.Console.SelectedNode);

				rootPane.Servers[0].RemoveSelf.Execute(null);
				Assert.Equal(new[] { "beta" }, _servers.Connected);
				Assert.Equal(new[] { "beta" }, rootPane.Servers.Select(server => server.ServerName));
			}
		}

		[Fact]
		public void SelectedServerOffersItsRemoveActionUntilTheSelectionIsCleared()
		{
			using (var snapIn = TestSnapIn.Start())
			{
				var rootPane = new RootPaneViewModel(TestSnapIn.Texts, null) { RemoveServerAction = new MmcAction { DisplayName = "Remove", Tag = "remove" } };
				var selection = ShowRootPane(snapIn, rootPane).SelectionData;

				rootPane.CurrentServer = rootPane.Servers[0];
				// The command reads CurrentServer, so the server is set first; the selection then
				// takes the server's display text and the action's tag.
				rootPane.SelectedServerChangedCommand.Execute(null);
				Assert.Equal("Server on alpha", selection.DisplayName);
				Assert.Equal("remove", selection.SelectionObject);

				SnapInHost.Trigger((Microsoft.ManagementConsole.Action)Assert.Single(selection.ActionsPaneItems));
				Assert.Empty(rootPane.Servers);

				rootPane.CurrentServer = null;
				rootPane.SelectedServerChangedCommand.Execute(null);
				Assert.Empty(selection.ActionsPaneItems);
				Assert.Null(selection.DisplayName);
			}
		}
	}
}
