/*
 * A separator entry for the actions pane; ToActionPaneItem builds a new ActionSeparator on every
 * call, since a separator has no display state to keep between insertions.
 */
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc.Presentation.MmcActions
{
	/// <summary>
	/// MMC actions pane item that is actually a separator; it can have no display properties.
	/// </summary>
	public sealed class MmcActionSeparator : MmcActionsPaneItem
	{
		/// <summary>
		/// Converts this <see cref="MmcActionsPaneItem"/> to <see cref="ActionsPaneItem"/>, suitable for adding to the
		/// underlying MMC pane.
		/// </summary>
		/// <returns>The converted <see cref="ActionsPaneItem"/>.</returns>
		public override ActionsPaneItem ToActionPaneItem()
		{
			return new ActionSeparator();
		}
	}
}
