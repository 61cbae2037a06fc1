/*
 * View model for the root pane of the console snap-in. It mirrors the connection manager's
 * connected servers as an observable list and keeps that list in sync through the ConnectionAdded
 * and ConnectionRemoved events. It also drives the action pane and selection data when the
 * selected server changes. Dependencies arrive through write-only properties after construction,
 * and the add, select and selection-change paths use the manager, host, node container and remove
 * action without null checks.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Enterprise.Common;
using Enterprise.Ui.Mmc.ConnectionManagement;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.UtilityCommands;
using Microsoft.ManagementConsole;
using System.Windows.Input;
using System.Linq;
using Enterprise.Common.Collections;
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class RootPaneViewModel: ViewModelBase
    {
        /// <summary>
        /// Not readonly because the ServerConnectionManager setter replaces it and moves the event
        /// handlers from the old instance to the new one.
        /// </summary>
        private IServerConnectionManager _serverConnectionManager;
        private readonly IResourceProvider _resourceProvider;
        private readonly IProductUserRoles _productUserRoles;

        public RootPaneViewModel(IResourceProvider resourceProvider, IProductUserRoles productUserRoles)
        {
            _resourceProvider = resourceProvider;
            Servers = new ObservableCollection<ConnectedServerViewModel>();
            // The command only asks the manager to create a connection; Servers grows later, when
            // ConnectionAdded is raised.
            AddServerCommand = new CommandSkeleton(AddServer);
            _productUserRoles = productUserRoles;
        }

        /// <summary>
        /// Read only by SelectedServersChanged, where null means no server is selected.
        /// </summary>
        public ConnectedServerViewModel CurrentServer { private get; set; }

        public string VersionInfo { get; set; }

        /// <summary>
        /// The two visibility flags are exact opposites, and both call HasUserAccess again on each
        /// read.
        /// </summary>
        public bool IsConnectionBlockVisible => _productUserRoles.HasUserAccess();

        public bool IsPermissionsErrorVisible => !_productUserRoles.HasUserAccess();

        public IServerConnectionManager ServerConnectionManager
        {
            set
            {
                // Handlers are detached from the previous manager first so its events stop
                // updating this list. The value must not be null, since ConnectedServers is read
                // right away.
                DetachServerConnectionManagerEvents();
                _serverConnectionManager = value;

                // The list is rebuilt from the new manager's current servers. The visibility flag
                // is refreshed because the count may have changed.
                Servers.Clear();
                Servers.AddRange(_serverConnectionManager.ConnectedServers.Select(CreateServerViewModel));
                InvokePropertyChanged(() => IsConnectedServersBlockVisible);

                AttachServerConnectionManagerEvents();
            }
        }

        public IServerNodeContainer ServerNodeContainer { private get; set; }

        private IMmcControlHost _mmcControlHost;
        public IMmcControlHost MmcControlHost
        {
            set
            {
                _mmcControlHost = value;
                // SelectedServersChanged later swaps the binder's ViewModel between the
                // no-selection and server-selected item lists.
                _selectedObjectActionPaneBinder.View = _mmcControlHost.SelectionData.ActionsPaneItems;
            }
        }

        public ObservableCollection<ConnectedServerViewModel> Servers { get; }

        private MmcAction _removeServerAction;

        public MmcAction RemoveServerAction
        {
            private get { return _removeServerAction; }
            set
            {
                _removeServerAction = value;
                // Each assignment adds another entry to the server-selected pane, so assigning
                // twice lists the action twice.
                _serverSelectedPane.Add(RemoveServerAction);
            }
        }

        public ICommand AddServerCommand { get; private set; }

        private readonly ObservableCollection<MmcActionsPaneItem> _noSelectionPane = new ObservableCollection<MmcActionsPaneItem>();

        private readonly MmcActionsPane _selectedObjectActionPaneBinder = new MmcActionsPane();

        private ICommand _selectedServerChangedCommand;
        public ICommand SelectedServerChangedCommand
        {
            // Created on first read and reused afterwards.
            get { return _selectedServerChangedCommand ?? (_selectedServerChangedCommand = new CommandSkeleton(SelectedServersChanged)); }
        }

        private readonly ObservableCollection<MmcActionsPaneItem> _serverSelectedPane = new ObservableCollection<MmcActionsPaneItem>();

        /// <summary>
        /// Computed from Servers, so every method that changes Servers raises PropertyChanged for
        /// this property itself.
        /// </summary>
        public bool IsConnectedServersBlockVisible => Servers.Any();

        /// <summary>
        /// Detaching before attaching keeps handlers that are already attached once from being
        /// added a second time.
        /// </summary>
        public void ReattachServerConnectionManagerEvents()
        {
            DetachServerConnectionManagerEvents();
            AttachServerConnectionManagerEvents();
        }

        public void DetachServerConnectionManagerEvents()
        {
            // Nothing to detach before a manager has been assigned.
            if (_serverConnectionManager == null) return;

            _serverConnectionManager.ConnectionAdded -= AddServer;
            _serverConnectionManager.ConnectionRemoved -= RemoveServer;
        }

        private void AttachServerConnectionManagerEvents()
        {
            if (_serverConnectionManager == null) return;

            _serverConnectionManager.ConnectionAdded += AddServer;
            _serverConnectionManager.ConnectionRemoved += RemoveServer;
        }

        private void AddServer(string serverName)
        {
            Servers.Add(CreateServerViewModel(serverName));
            InvokePropertyChanged(() => IsConnectedServersBlockVisible);
        }

        private void RemoveServer(string serverName)
        {
            // First throws InvalidOperationException when no listed server has that name, so a
            // removal event for an unknown server fails here.
            var serverToRemove = Servers.First(serverViewModel => serverViewModel.ServerName == serverName);
            Servers.Remove(serverToRemove);
            InvokePropertyChanged(() => IsConnectedServersBlockVisible);
        }

        private ConnectedServerViewModel CreateServerViewModel(string serverName)
        {
            // Each server view model gets its own remove command, bound to the current manager and
            // the server name.
            var removeServerCommand = RemoveServerCommandFactory.CreateRemoveServerCommand(_serverConnectionManager, serverName);
            var connectedServerViewModel = new ConnectedServerViewModel(serverName, removeServerCommand, _resourceProvider);

            // The node is looked up only when the server is selected, so ServerNodeContainer and
            // the host may be set after this view model is created.
            connectedServerViewModel.Selected += () => _mmcControlHost.SelectNode(ServerNodeContainer.GetServerNode(serverName));

            return connectedServerViewModel;
        }

        private void AddServer()
        {
            _serverConnectionManager.CreateConnection();
        }

        private void SelectedServersChanged()
        {
            // With no server selected, the pane shows the empty item list and the host's selection
            // data is cleared.
            if (CurrentServer == null)
            {
                _selectedObjectActionPaneBinder.ViewModel = _noSelectionPane;
                _mmcControlHost.SelectionData.Clear();
            }
            else 
            {
                // The single shared remove action is re-pointed at the selected server's own
                // remove command, so its pane entry acts on the current server.
                RemoveServerAction.Command = CurrentServer.RemoveSelf;

                _selectedObjectActionPaneBinder.ViewModel = _serverSelectedPane;

                _mmcControlHost.SelectionData.DisplayName = CurrentServer.ContextActionsGroupDisplayName;
                _mmcControlHost.SelectionData.Description =
                    _resourceProvider.GetString_RootPane_ServerOnHostDetailed(CurrentServer.ToString()) + " " +
                    RemoveServerAction.Tag;
                // RemoveServerAction.Tag is passed as the selection object, with an empty GUID
                // array; the same Tag also ends the description above.
                _mmcControlHost.SelectionData.Update(RemoveServerAction.Tag, SelectionMode.Complex, new Guid[]{});
            }
        }
    }
}
