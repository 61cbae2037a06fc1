// Stand-in for the MMC SDK, written from this library's calls: how a result view's selection is described.
namespace Microsoft.ManagementConsole
{
	public enum SelectionMode
	{
		Complex
	}
}
