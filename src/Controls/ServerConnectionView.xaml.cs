namespace Enterprise.Ui.Mmc.Presentation.Controls
{
	using System.Windows.Controls;

	/// <summary>
	/// Lets the user enter the server to connect to: this computer or another one, typed or picked.
	/// </summary>
	public sealed partial class ServerConnectionView : UserControl
	{
		public ServerConnectionView()
		{
			InitializeComponent();
		}
	}
}
