namespace Enterprise.Ui.Mmc
{
	using Microsoft.ManagementConsole;

	/// <summary>
	/// The MMC result view that hosts a scope node's control.
	/// </summary>
	public interface IMmcControlHost
	{
		/// <summary>
		/// Occurs when the console destroys the hosted control.
		/// </summary>
		event System.Action Destroying;

		/// <summary>
		/// Occurs when the console hides the view.
		/// </summary>
		event System.Action Hiding;

		SelectionData SelectionData { get; }

		void SelectNode(ScopeNode node);
	}
}
