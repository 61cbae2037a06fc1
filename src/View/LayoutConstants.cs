/*
 * Holds one layout constant: a minimum result pane width of 670 for a non-scrolling layout.
 */
namespace Enterprise.Ui.Mmc.Presentation.View
{
	public static class LayoutConstants
	{
		public const double ResultPaneNonScrollingMinimumWidth = 670;
	}
}
