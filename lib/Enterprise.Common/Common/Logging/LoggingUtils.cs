namespace Enterprise.Common.Logging
{
	using System.Text.RegularExpressions;

	public static class LoggingUtils
	{
		/// <summary>
		/// Stands in a logs folder path for the product's installation folder.
		/// </summary>
		private const string InstallationPathPlaceholder = "%InstallationPath%";

		/// <summary>
		/// Replaces the installation path placeholder in the path with the installation path.
		/// </summary>
		public static string InjectInstallationPathPlaceholder(string path, string installationPath)
		{
			if (path == null)
			{
				return null;
			}

			return Regex.Replace(
				path,
				Regex.Escape(InstallationPathPlaceholder),
				match => installationPath.TrimEnd('\\'),
				RegexOptions.IgnoreCase);
		}
	}
}
