// Stand-in for the MMC SDK, written from this library's calls: what is selected in a result view, with its actions.
namespace Microsoft.ManagementConsole
{
	using System;

	public sealed class SelectionData
	{
		internal SelectionData()
		{
		}

		/// <summary>
		/// Gets the actions the console shows for the selection.
		/// </summary>
		public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();

		public string DisplayName { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// Gets the selected object; null when nothing is selected.
		/// </summary>
		public object SelectionObject { get; private set; }

		public void Update(object selectionObject, SelectionMode selectionMode, Guid[] objectTypes)
		{
			SelectionObject = selectionObject;
		}

		/// <summary>
		/// Forgets the selection, its display name and description.
		/// </summary>
		public void Clear()
		{
			SelectionObject = null;
			DisplayName = null;
			Description = null;
		}
	}
}
