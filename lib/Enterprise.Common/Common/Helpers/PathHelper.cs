namespace Enterprise.Common.Helpers
{
	using System.IO;

	/// <summary>
	/// Paths of the product's files.
	/// </summary>
	public static class PathHelper
	{
		/// <summary>
		/// Directory that holds the product's assemblies.
		/// </summary>
		public static string GetExecutingAssemblyDirectoryName()
		{
			return Path.GetDirectoryName(typeof(PathHelper).Assembly.Location);
		}

		/// <summary>
		/// Full path of the directory that holds the product's assemblies.
		/// </summary>
		public static string GetExecutingAssemblyDirectoryFullPath()
		{
			return Path.GetFullPath(GetExecutingAssemblyDirectoryName());
		}
	}
}
