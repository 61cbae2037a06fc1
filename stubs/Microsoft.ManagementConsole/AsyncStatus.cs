// Stand-in for the MMC SDK, written from this library's calls: status of a console request that may complete later.
namespace Microsoft.ManagementConsole
{
	using System.Threading;

	/// <summary>
	/// Status of a request; it completes when the handler returns, or, after <see cref="EnableManualCompletion" />,
	/// when the handler calls <see cref="Complete" />.
	/// </summary>
	public sealed class AsyncStatus
	{
		private readonly object _sync = new object();
		private bool _manualCompletion;

		internal AsyncStatus()
		{
		}

		public bool IsCompleted { get; private set; }

		public bool Succeeded { get; private set; }

		public string StatusText { get; private set; }

		public void EnableManualCompletion()
		{
			_manualCompletion = true;
		}

		/// <summary>
		/// Completes the request; only the first completion counts.
		/// </summary>
		public void Complete(string statusText, bool succeeded)
		{
			lock (_sync)
			{
				if (IsCompleted)
				{
					return;
				}

				StatusText = statusText;
				Succeeded = succeeded;
				IsCompleted = true;
				Monitor.PulseAll(_sync);
			}
		}

		/// <summary>
		/// Waits until the request completes; returns false when the timeout passes first.
		/// </summary>
		public bool WaitForCompletion(int millisecondsTimeout)
		{
			lock (_sync)
			{
				if (!IsCompleted)
				{
					Monitor.Wait(_sync, millisecondsTimeout);
				}

				return IsCompleted;
			}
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
