// Stand-in for the MMC SDK, written from this library's calls: an actions pane entry with display properties.
namespace Microsoft.ManagementConsole
{
	public abstract class ActionsPaneExtendedItem : ActionsPaneItem
	{
		public string DisplayName { get; set; }

		public string Description { get; set; }

		public int ImageIndex { get; set; }
	}
}
