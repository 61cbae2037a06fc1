namespace Enterprise.Ui.Mmc.HelpPresenting
{
	/// <summary>
	/// Shows a topic of the product help.
	/// </summary>
	public interface IHelpPresenter
	{
		void ShowHelpTopic(string helpTopic);
	}
}
