namespace Enterprise.Common.Helpers
{
	using System;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// Builds the names of the files in which reports are saved.
	/// </summary>
	public static class ReportFileNameBuilder
	{
		/// <summary>
		/// The report name followed by its creation time in <paramref name="formatProvider" />'s format,
		/// with each character that a file name cannot hold replaced by '-'.
		/// </summary>
		public static string BuildReportNameWithTimeStamp(string reportName, DateTime reportCreationTime, IFormatProvider formatProvider)
		{
			string name = string.Format("{0} {1}", reportName, reportCreationTime.ToString("G", formatProvider));
			char[] invalidCharacters = Path.GetInvalidFileNameChars();
			return new string(name.Select(character => invalidCharacters.Contains(character) ? '-' : character).ToArray());
		}
	}
}
