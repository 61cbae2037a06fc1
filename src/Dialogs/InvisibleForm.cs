/*
 * A borderless form with zero opacity, no control box and no taskbar button, showing a wait cursor
 * while the pointer is over it.
 */
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	/// <summary>
	/// A form that is always invisible.
	/// </summary>
	public sealed class InvisibleForm : Form
	{
		public InvisibleForm()
		{
			Opacity = 0;
			FormBorderStyle = FormBorderStyle.None;
			ControlBox = false;
			Cursor = Cursors.WaitCursor;
			ShowInTaskbar = false;
		}
	}
}
