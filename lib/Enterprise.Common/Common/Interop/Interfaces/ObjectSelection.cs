namespace Enterprise.Common.Interop.Interfaces
{
	using System;

	/// <summary>
	/// An Active Directory object that the user picked.
	/// </summary>
	public sealed class ObjectSelection
	{
		public ObjectSelection(Guid objectGuid, string displayName, string userPrincipalName)
		{
			ObjectGuid = objectGuid;
			DisplayName = displayName;
			UserPrincipalName = userPrincipalName;
		}

		public Guid ObjectGuid { get; private set; }

		public string DisplayName { get; private set; }

		public string UserPrincipalName { get; private set; }
	}
}
