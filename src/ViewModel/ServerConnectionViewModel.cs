namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;
	using System.Windows.Input;
	using Enterprise.Common.Interop.Interfaces;
	using Enterprise.Common.Localizing;
	using Commands;

	/// <summary>
	/// The server to connect to: this computer, or another one whose host name or IP address is typed or picked
	/// from Active Directory. Valid when this computer is chosen or the host name is well formed.
	/// </summary>
	public sealed class ServerConnectionViewModel : ViewModelBase
	{
		private readonly IAdObjectPicker _adObjectPicker;
		private bool _isLocalhost = true;
		private string _hostName = string.Empty;

		public ServerConnectionViewModel(IAdObjectPicker adObjectPicker, IResourceProvider resourceProvider)
		{
			_adObjectPicker = adObjectPicker;
			PickServerCommand = new CommandSkeleton(PickServer, () => !IsLocalhost);

			AddValidatedProperty(
				() => HostName,
				() => IsLocalhost || Uri.CheckHostName(HostName.Trim()) != UriHostNameType.Unknown,
				resourceProvider.GetString_RootPane_InvalidHostName());
		}

		public bool IsLocalhost
		{
			get { return _isLocalhost; }
			set
			{
				if (_isLocalhost == value)
					return;

				_isLocalhost = value;
				OnPropertiesChanged();
				PickServerCommand.RaiseCanExecuteChanged();
			}
		}

		public string HostName
		{
			get { return _hostName; }
			set
			{
				if (_hostName == value)
					return;

				_hostName = value ?? string.Empty;
				InvokePropertyChanged(() => HostName);
			}
		}

		public IRaisableCommand PickServerCommand { get; private set; }

		private void PickServer()
		{
			string pickedComputer = _adObjectPicker.PickComputer();
			if (!string.IsNullOrEmpty(pickedComputer))
				HostName = pickedComputer;
		}
	}
}
