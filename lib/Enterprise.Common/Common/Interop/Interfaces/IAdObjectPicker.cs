namespace Enterprise.Common.Interop.Interfaces
{
	using System.Collections.Generic;

	/// <summary>
	/// Lets the user pick Active Directory objects.
	/// </summary>
	public interface IAdObjectPicker
	{
		/// <summary>
		/// Shows the picker for users and, if allowed, groups; returns the objects picked, none when the user
		/// cancels.
		/// </summary>
		IList<ObjectSelection> PickObjects(bool allowSecurityGroups, bool allowDistributionGroups, bool allowMultipleSelection);

		/// <summary>
		/// Shows the picker for computers; returns the host name of the computer picked, null when the user
		/// cancels.
		/// </summary>
		string PickComputer();
	}
}
