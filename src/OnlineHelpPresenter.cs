/*
 * Shows a help topic by turning the topic name into a URL with OnlineHelpReferenceBuilder and
 * passing that URL to the shell launcher.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using Enterprise.Common.OnlineHelp;
	using HelpPresenting;

	public sealed class OnlineHelpPresenter : IHelpPresenter
	{
		private readonly IShellLauncher _shellLauncher;
		private readonly OnlineHelpReferenceBuilder _onlineHelpReferenceBuilder;

		public OnlineHelpPresenter(IShellLauncher shellLauncher, OnlineHelpReferenceBuilder onlineHelpReferenceBuilder)
		{
			_shellLauncher = shellLauncher;
			_onlineHelpReferenceBuilder = onlineHelpReferenceBuilder;
		}

		public void ShowHelpTopic(string helpTopic)
		{
			_shellLauncher.Launch(_onlineHelpReferenceBuilder.GetHelpUrl(helpTopic));
		}
	}
}
