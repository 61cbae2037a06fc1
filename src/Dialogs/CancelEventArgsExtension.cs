/*
 * Adds RejectClosing to any CancelEventArgs, including FormClosingEventArgs, which derives from
 * it; setting Cancel makes the pending close be aborted.
 */
using System.ComponentModel;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// Allows to simplify handling of <see cref="System.ComponentModel.CancelEventArgs" /> entered into a dialog controls event handlers.
	/// </summary>
	public static class CancelEventArgsExtension
	{
		/// <summary>
		/// Rejects corresponding <see cref="Closing"/> event.
		/// </summary>
		/// <param name="formClosingEventArgs">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
		public static void RejectClosing( this System.ComponentModel.CancelEventArgs formClosingEventArgs )
		{
			formClosingEventArgs.Cancel = true;
		}
	}
}
