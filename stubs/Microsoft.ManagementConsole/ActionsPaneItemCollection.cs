// Stand-in for the MMC SDK, written from this library's calls: the ordered entries of an actions pane.
namespace Microsoft.ManagementConsole
{
	using System.Collections.ObjectModel;

	public sealed class ActionsPaneItemCollection : Collection<ActionsPaneItem>
	{
	}
}
