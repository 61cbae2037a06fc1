/*
 * Base for action pane entries backed by an MMC ActionsPaneExtendedItem. The display properties
 * read and write straight through to that item with no local copy, and ToActionPaneItem hands out
 * the item itself. Because the same instance is returned on every call, removing an entry from the
 * pane and inserting it again re-adds the very object whose properties were set.
 */
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc.Presentation.MmcActions
{
	/// <summary>
	/// MMC actions pane item that can have display properties.
	/// </summary>
	public abstract class MmcActionPaneExtendedItem : MmcActionsPaneItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MmcActionPaneExtendedItem"/> class.
		/// </summary>
		/// <param name="wrapped">The wrapped MMC actions pane item.</param>
		protected MmcActionPaneExtendedItem(ActionsPaneExtendedItem wrapped)
		{
			// Fixed at construction; WrappedExtendedItem has no setter, so a derived class cannot
			// swap the item later.
			WrappedExtendedItem = wrapped;
		}

		/// <summary>
		/// Gets or sets the description of the action pane item.
		/// </summary>
		public string Description
		{
			get { return WrappedExtendedItem.Description; }
			set { WrappedExtendedItem.Description = value; }
		}

		/// <summary>
		/// Gets or sets the display name of the action pane item.
		/// </summary>
		public string DisplayName
		{
			get { return WrappedExtendedItem.DisplayName; }
			set { WrappedExtendedItem.DisplayName = value; }
		}

		/// <summary>
		/// Gets or sets the index of the presentation image for the action pane item.
		/// </summary>
		public int ImageIndex
		{
			get { return WrappedExtendedItem.ImageIndex; }
			set { WrappedExtendedItem.ImageIndex = value; }
		}

		/// <summary>
		/// Converts this <see cref="MmcActionsPaneItem"/> to <see cref="ActionsPaneItem"/>, suitable for adding to the
		/// underlying MMC pane.
		/// </summary>
		/// <returns>The converted <see cref="ActionsPaneItem"/>.</returns>
		public override ActionsPaneItem ToActionPaneItem()
		{
			return WrappedExtendedItem;
		}

		/// <summary>
		/// Gets the wrapped actions pane item.
		/// </summary>
		protected ActionsPaneExtendedItem WrappedExtendedItem { get; }
	}
}
