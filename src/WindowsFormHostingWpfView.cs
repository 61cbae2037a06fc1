namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Windows;
	using System.Windows.Forms;
	using System.Windows.Forms.Integration;

	/// <summary>
	/// A Windows Forms dialog window that hosts a WPF view through an <see cref="ElementHost"/>. The window
	/// takes the size that the view asks for; it is fixed-size unless <see cref="Form.MaximizeBox"/> is set.
	/// </summary>
	public class WindowsFormHostingWpfView : Form
	{
		private readonly ElementHost _elementHost;

		public WindowsFormHostingWpfView(string caption)
		{
			Text = caption;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ShowIcon = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;

			_elementHost = new ElementHost { Dock = DockStyle.Fill };
			Controls.Add(_elementHost);
		}

		public void SetView(UIElement view)
		{
			_elementHost.Child = view;

			view.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
			System.Windows.Size desiredSize = view.DesiredSize;
			if (desiredSize.Width > 0 && desiredSize.Height > 0)
			{
				ClientSize = new System.Drawing.Size((int)Math.Ceiling(desiredSize.Width), (int)Math.Ceiling(desiredSize.Height));
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			if (MaximizeBox)
				FormBorderStyle = FormBorderStyle.Sizable;

			base.OnLoad(e);
		}
	}
}
