/*
 * Base for every actions pane entry. It holds a Visible flag, true by default, that only stores
 * the value and raises VisibilityChanged on a real change. Inserting or removing the entry's
 * ActionsPaneItem is left to MmcActionsPane.
 */
using System;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc.Presentation.MmcActions
{
	/// <summary>
	/// Represents an item on the MMC actions pane.
	/// </summary>
	public abstract class MmcActionsPaneItem
	{
		private bool _visible = true;

		/// <summary>
		/// Converts this <see cref="MmcActionsPaneItem"/> to <see cref="ActionsPaneItem"/>, suitable for adding to the
		/// underlying MMC pane.
		/// </summary>
		/// <returns>The converted <see cref="ActionsPaneItem"/>.</returns>
		public abstract ActionsPaneItem ToActionPaneItem();

		/// <summary>
		/// Gets or sets a value indicating whether this item is visible on the taskpad.
		/// </summary>
		/// <remarks>
		/// Note that setting the value to <c>false</c> will remove item from actions pane (if present) and then set the
		/// underlying <see cref="Microsoft.ManagementConsole.ActionsPaneItem.Visible"/> value. Setting the value to
		/// <c>true</c> will do the same actions but in the reverse order.
		/// </remarks>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible == value)
				{
					return;
				}

				// The field is updated before the event, so handlers read the new value.
				_visible = value;
				// VisibilityChanged starts with an empty handler, so raising it never hits a null
				// delegate when nobody has subscribed.
				VisibilityChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the value of the <see cref="Visible"/> property changes.
		/// </summary>
		public event EventHandler VisibilityChanged = (sender, e) => {};
	}
}
