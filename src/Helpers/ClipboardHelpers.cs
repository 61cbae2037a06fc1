namespace Enterprise.Ui.Mmc.Presentation.Helpers
{
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows;

	public static class ClipboardHelpers
	{
		private const int Attempts = 10;
		private const int DelayBetweenAttemptsMilliseconds = 100;

		/// <summary>
		/// Puts the text on the clipboard, trying again for a while when another program holds the clipboard open.
		/// </summary>
		public static void SetTextReliably(string text)
		{
			for (int attempt = 1; ; attempt++)
			{
				try
				{
					Clipboard.SetText(text ?? string.Empty);
					return;
				}
				catch (ExternalException)
				{
					if (attempt == Attempts)
						throw;

					Thread.Sleep(DelayBetweenAttemptsMilliseconds);
				}
			}
		}
	}
}
