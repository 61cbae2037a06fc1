// Stand-in for the MMC SDK, written from this library's calls: status of a console request that may complete later.
namespace Microsoft.ManagementConsole
{
	/// <summary>
	/// Status of a request; it completes when the handler returns, or, after <see cref="EnableManualCompletion" />,
	/// when the handler calls <see cref="Complete" />.
	/// </summary>
	public sealed class AsyncStatus
	{
		private bool _manualCompletion;

		internal AsyncStatus()
		{
		}

		public bool IsCompleted { get; private set; }

		public void EnableManualCompletion()
		{
			_manualCompletion = true;
		}

		/// <summary>
		/// Completes the request; this stand-in console shows no status text.
		/// </summary>
		public void Complete(string statusText, bool succeeded)
		{
			IsCompleted = true;
		}

		internal void CompleteUnlessManual()
		{
			if (!_manualCompletion)
			{
				Complete(string.Empty, true);
			}
		}
	}
}
