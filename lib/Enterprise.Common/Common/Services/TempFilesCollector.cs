namespace Enterprise.Common.Services
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Collects the temporary files that the product creates and deletes them when disposed.
	/// </summary>
	public sealed class TempFilesCollector : IDisposable
	{
		private readonly List<string> _filePaths = new List<string>();
		private readonly object _sync = new object();

		public void Add(string filePath)
		{
			lock (_sync)
			{
				_filePaths.Add(filePath);
			}
		}

		/// <summary>
		/// Deletes the collected files; a file that is still in use is left where it is.
		/// </summary>
		public void Dispose()
		{
			lock (_sync)
			{
				foreach (var filePath in _filePaths)
				{
					try
					{
						File.Delete(filePath);
					}
					catch (IOException)
					{
					}
					catch (UnauthorizedAccessException)
					{
					}
				}

				_filePaths.Clear();
			}
		}
	}
}
