/*
 * Windows Forms host for a WPF element that simulates a click on itself when the mouse enters the
 * element. If the calling thread has an active window, it sends the host window a mouse-activate
 * message followed by a left button down and up. The child is first passed through
 * DesignerGridEnabler.
 */
namespace Enterprise.Ui.Mmc.Presentation.WpfBugWalkaround
{
	using System;
	using System.Windows;
	using System.Windows.Input;
	using Designing;
	using WForms = System.Windows.Forms;

	/// <summary>
	/// This class is used to workaround focus issue of ElementHost control.
	/// </summary>
	public sealed class WpfFocusBugWalkaroundElementHost : WForms.Integration.ElementHost
	{
		public WpfFocusBugWalkaroundElementHost(UIElement child)
		{
			Child = DesignerGridEnabler.WrapIntoDesignerGridIfNecessary(child);
			Child.MouseEnter += MouseEnterHandler;
		}

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern IntPtr GetActiveWindow();

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		private enum WindowEvent
		{
			/// <summary>
			/// These values are the Win32 WM_LBUTTONDOWN, WM_LBUTTONUP and WM_MOUSEACTIVATE message
			/// codes.
			/// </summary>
			LeftMouseDown = 0x201,
			LeftMouseUp = 0x202,
			MouseActivate = 0x0021
		}

		private static bool HasActiveWindow()
		{
			// GetActiveWindow reports the active window of the calling thread's message queue and
			// returns zero when there is none, in which case no messages are sent.
			return GetActiveWindow() != IntPtr.Zero;
		}

		private void MouseEnterHandler(object sender, MouseEventArgs e)
		{
			if (!HasActiveWindow())
			{
				return;
			}

			const int HitClient = 0x00000001;
			// For WM_MOUSEACTIVATE the lParam holds the hit-test code (client area) in the low
			// word and the triggering mouse message in the high word.
			SendMessage(
				Handle,
				(uint)WindowEvent.MouseActivate,
				Handle,
				CreateLParam(HitClient, (uint)WindowEvent.LeftMouseDown));

			SendMessage(Handle, (uint)WindowEvent.LeftMouseDown, IntPtr.Zero, IntPtr.Zero);
			SendMessage(Handle, (uint)WindowEvent.LeftMouseUp, IntPtr.Zero, IntPtr.Zero);
		}

		private static IntPtr CreateLParam(uint loWord, uint hiWord)
		{
			// The low word is masked to 16 bits and the high word is shifted above it: (1, 0x201)
			// gives 0x02010001.
			return new IntPtr((hiWord << 16) | (loWord & 0xffff));
		}
	}
}
