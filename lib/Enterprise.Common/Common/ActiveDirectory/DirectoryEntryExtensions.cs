namespace Enterprise.Common.ActiveDirectory
{
	using System.DirectoryServices;

	public static class DirectoryEntryExtensions
	{
		/// <summary>
		/// The object's display name, or its relative name when it has none.
		/// </summary>
		public static string GetDisplayName(this DirectoryEntry entry)
		{
			var displayName = entry.Properties["displayName"].Value as string;

			return string.IsNullOrEmpty(displayName) ? entry.Name : displayName;
		}
	}
}
