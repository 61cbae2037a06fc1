/*
 * Flags that name editable list buttons; All combines all four, which gives the value 15.
 */
namespace Enterprise.Ui.Mmc.Presentation.View
{
	using System;

	[Flags]
	public enum EditableListButtons
	{
		Add    = 1,
		Remove = 2,
		Export = 4,
		Import = 8,

		All    = Add | Remove | Export | Import
	}
}
