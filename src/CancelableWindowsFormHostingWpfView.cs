/*
 * Hosts a WPF view in a Windows Forms dialog whose cancellation is routed through a
 * CancelableDialogCloser. The constructor connects the form's FormClosing event to the closer and
 * installs a default view model whose cancel command closes the dialog with Cancel. Initialize
 * then swaps in the caller's view model.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Forms;
	using System.Windows.Input;
	using Commands;
	using Dialogs;
	using Dialogs.Closers;

	public class CancelableWindowsFormHostingWpfView : WindowsFormHostingWpfView
	{
		private ICancelableViewModel _cancelableViewModel;

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "DialogCloser is disposed in Dispose(bool) of base class.")]
		public CancelableWindowsFormHostingWpfView(string caption)
			: base(caption)
		{
			// The cancel lambda reads _cancelableViewModel when it runs, not when it is built, so
			// a model set later by Initialize is the one whose CancelCommand executes.
			var dialogCloser = new CancelableDialogCloser(
				Close,
				result => DialogResult = result,
				() => _cancelableViewModel.CancelCommand.Execute());
			FormClosing += (sender, args) => dialogCloser.ProcessFormClosingEvent(args);
			DialogCloser = dialogCloser;
			CancelCommand = new CommandSkeleton(() => DialogCloser.CloseWithResult(DialogResult.Cancel));
			_cancelableViewModel = new DefaultCancelableViewModel(CancelCommand);
		}

		public ICommand CancelCommand { get; private set; }

		public IDialogCloser DialogCloser { get; private set; }

		public void Initialize(UIElement view, ICancelableViewModel cancelableViewModel)
		{
			SetView(view);
			_cancelableViewModel = cancelableViewModel;
		}

		private class DefaultCancelableViewModel : ICancelableViewModel
		{
			public DefaultCancelableViewModel(ICommand cancelCommand)
			{
				CancelCommand = cancelCommand;
			}

			public ICommand CancelCommand { get; private set; }
		}
	}
}
