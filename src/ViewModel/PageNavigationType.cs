/*
 * Enumerates page navigation kinds under a Flags attribute.
 */
using System;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel {
	[Flags]
	public enum PageNavigationType {
		None            = 0,

		CurrentPageTop    = 1,
		CurrentPageBottom = 2,

		/// <summary>
		/// FirstPage has the value 3, with both CurrentPage bits set.
		/// </summary>
		FirstPage       = CurrentPageTop | CurrentPageBottom,
		PreviousPage    = 4,
		NextPage        = 5,
		LastPage        = 6
	}
}
