// Stand-in for the MMC SDK, written from this library's calls: arguments of Action.Triggered.
namespace Microsoft.ManagementConsole
{
	using System;

	public sealed class ActionEventArgs : EventArgs
	{
	}
}
