/*
 * Shows a yes/no question in a modal dialog whose view model closes it through the dialog's own
 * closer. The minimum width defaults to zero.
 */
using Enterprise.Common;
using Enterprise.Common.Aop;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public sealed class YesNoDialog : CancelableWindowsFormHostingWpfView
	{
		public YesNoDialog(string caption, [NotEmpty] string text, ConfirmationDefaultMessageBoxButton defaultButton, int minWidth = 0)
			: base(caption)
		{
			var viewModel = new YesNoDialogViewModel(text, defaultButton, DialogCloser);

			var view = new YesNoDialogView
									 {
										 DataContext = viewModel,
										 MinWidth = minWidth
									 };

			Initialize(view, viewModel);
		}
	}
}
