namespace Enterprise.Common.Logging
{
	using System;
	using System.Globalization;
	using System.IO;

	/// <summary>
	/// Appends the exceptions of a failed start to a log file, when no configured logger can be relied on.
	/// </summary>
	public sealed class StartupEmergencyLogger : IDisposable
	{
		private readonly string _logFilePath;
		private readonly object _lock = new object();
		private StreamWriter _writer;

		public StartupEmergencyLogger(string logFilePath)
		{
			_logFilePath = logFilePath;
		}

		public void Write(Exception exception)
		{
			lock (_lock)
			{
				if (_writer == null)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_logFilePath)));
					_writer = new StreamWriter(_logFilePath, true) { AutoFlush = true };
				}

				_writer.WriteLine(DateTime.Now.ToString("O", CultureInfo.InvariantCulture));
				_writer.WriteLine(exception);
				_writer.WriteLine();
			}
		}

		public void Dispose()
		{
			lock (_lock)
			{
				if (_writer != null)
				{
					_writer.Dispose();
					_writer = null;
				}
			}
		}
	}
}
