namespace Enterprise.Common.Ui
{
	using System;
	using System.Collections.Generic;
	using Enterprise.Common.Interop.Interfaces;

	public static class SelectActiveDirectoryObjectHelper
	{
		public static IEnumerable<ObjectSelection> PickAdItems(
			IAdObjectPicker adObjectPicker,
			bool allowDistributionGroups,
			bool allowSecurityGroups,
			bool allowMultipleSelection)
		{
			return adObjectPicker.PickObjects(allowSecurityGroups, allowDistributionGroups, allowMultipleSelection);
		}

		/// <summary>
		/// Lets the user pick one user; the continuation runs only when a user was picked.
		/// </summary>
		public static void SelectAdUser(IAdObjectPicker adObjectPicker, Action<ObjectSelection> userSelectedContinuation)
		{
			var selection = adObjectPicker.PickObjects(false, false, false);
			if (selection.Count > 0)
			{
				userSelectedContinuation(selection[0]);
			}
		}
	}
}
