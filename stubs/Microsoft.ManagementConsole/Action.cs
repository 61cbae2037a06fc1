// Stand-in for the MMC SDK, written from this library's calls: an actions pane entry the user can trigger.
namespace Microsoft.ManagementConsole
{
	using System;

	public class Action : ActionsPaneExtendedItem
	{
		public object Tag { get; set; }

		public bool Enabled { get; set; } = true;

		public event EventHandler<ActionEventArgs> Triggered;

		internal void RaiseTriggered()
		{
			Triggered?.Invoke(this, new ActionEventArgs());
		}
	}
}
