// Stand-in for the MMC SDK, written from this library's calls: a separator line of the actions pane.
namespace Microsoft.ManagementConsole
{
	public sealed class ActionSeparator : ActionsPaneItem
	{
	}
}
