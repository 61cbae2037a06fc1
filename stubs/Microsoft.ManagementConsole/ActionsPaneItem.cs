// Stand-in for the MMC SDK, written from this library's calls: an entry of the actions pane.
namespace Microsoft.ManagementConsole
{
	public abstract class ActionsPaneItem
	{
	}
}
