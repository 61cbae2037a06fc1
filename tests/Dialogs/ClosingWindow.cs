namespace Enterprise.Ui.Mmc.Presentation.Tests.Dialogs
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using Enterprise.Ui.Mmc.Presentation.Dialogs;
	using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;

	/// <summary>
	/// The closing of a CancelableWindowsFormHostingWpfView (whose WPF host does not load under Mono): the real
	/// closer, wired as that window wires it to its Close, its DialogResult and its view model's cancel command.
	/// </summary>
	public sealed class ClosingWindow
	{
		public ClosingWindow()
		{
			Closer = new CancelableDialogCloser(Close, result => Result = result, () => ViewModel.CancelCommand.Execute());
		}

		public CancelableDialogCloser Closer { get; }

		public ICancelableViewModel ViewModel { get; set; }

		public DialogResult Result { get; private set; }

		public bool IsClosed { get; private set; }

		/// <summary>The window's Close or its close button: the closing event runs and the window closes unless it is rejected.</summary>
		public void Close()
		{
			var args = new CancelEventArgs();
			Closer.ProcessFormClosingEvent(args);
			IsClosed |= !args.Cancel;
		}
	}
}
