namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>Notes the caption of the next modal window opened on this thread and clicks its button with the given text.</summary>
	public sealed class ModalWindowCloser : IDisposable
	{
		private readonly Timer _timer = new Timer { Interval = 50 };

		public ModalWindowCloser(string buttonText)
		{
			_timer.Tick += (sender, args) =>
			{
				var window = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible && !form.InvokeRequired);
				var buttons = window?.Controls.OfType<Button>().ToArray();
				if (buttons == null || buttons.Length == 0)
				{
					return;
				}

				_timer.Stop();
				Caption = window.Text;
				buttons.First(button => button.Text.Replace("&", string.Empty) == buttonText).PerformClick();
			};
			_timer.Start();
		}

		public string Caption { get; private set; }

		public void Dispose() => _timer.Dispose();
	}
}
