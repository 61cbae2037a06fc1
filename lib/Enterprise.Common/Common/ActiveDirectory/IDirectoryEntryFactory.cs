namespace Enterprise.Common.ActiveDirectory
{
	using System;
	using System.DirectoryServices;

	public interface IDirectoryEntryFactory
	{
		/// <summary>
		/// Finds the object with the GUID in the global catalog; null when there is none.
		/// </summary>
		DirectoryEntry SearchInGlobalCatalogByGuid(Guid objectGuid);
	}
}
