namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;
	using System.Windows.Input;
	using Enterprise.Common;
	using Enterprise.Common.Localizing;
	using Commands;

	/// <summary>
	/// A server that the console is connected to, as listed in the root pane.
	/// </summary>
	public sealed class ConnectedServerViewModel : ViewModelBase
	{
		private readonly IResourceProvider _resourceProvider;

		public ConnectedServerViewModel(string serverName, ICommand removeSelf, IResourceProvider resourceProvider)
		{
			ServerName = serverName;
			RemoveSelf = removeSelf;
			_resourceProvider = resourceProvider;
			SelectCommand = new CommandSkeleton(() => Selected());
		}

		/// <summary>
		/// Raised when the user chooses the server, to go to its node.
		/// </summary>
		public event Action Selected = Actions.DoNothing;

		public string ServerName { get; private set; }

		public ICommand RemoveSelf { get; private set; }

		public ICommand SelectCommand { get; private set; }

		/// <summary>
		/// The name of the group of actions on this server in the actions pane.
		/// </summary>
		public string ContextActionsGroupDisplayName
		{
			get { return _resourceProvider.GetString_RootPane_ServerOnHost(ServerName); }
		}

		public override string ToString()
		{
			return ServerName;
		}
	}
}
