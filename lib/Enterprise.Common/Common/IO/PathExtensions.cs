namespace Enterprise.Common.IO
{
	using System.IO;

	/// <summary>
	/// Helpers for file paths.
	/// </summary>
	public static class PathExtensions
	{
		/// <summary>
		/// Path in <paramref name="directory" /> of a file named <paramref name="fileName" /> with <paramref name="extension" />
		/// (such as ".html") that does not exist yet; a number in parentheses is added to the name when needed.
		/// </summary>
		public static string GetUniqueFileName(string directory, string fileName, string extension)
		{
			string path = Path.Combine(directory, fileName + extension);
			for (int number = 1; File.Exists(path) || Directory.Exists(path); number++)
			{
				path = Path.Combine(directory, string.Format("{0} ({1}){2}", fileName, number, extension));
			}

			return path;
		}
	}
}
