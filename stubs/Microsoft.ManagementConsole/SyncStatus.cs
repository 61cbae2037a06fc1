// Stand-in for the MMC SDK, written from this library's calls: status of a console request answered at once.
namespace Microsoft.ManagementConsole
{
	public sealed class SyncStatus
	{
		internal SyncStatus()
		{
		}
	}
}
