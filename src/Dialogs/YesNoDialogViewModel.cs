/*
 * Backs the yes/no dialog. Each command closes the dialog with a Yes or No result, and the
 * default-button setting decides which button is the default and comes first in tab order.
 */
using Enterprise.Common;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System.Windows.Forms;
using System.Windows.Input;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public sealed class YesNoDialogViewModel : ViewModelBase, ICancelableViewModel
	{
		private readonly ConfirmationDefaultMessageBoxButton _defaultButton;
		private readonly IDialogCloser _dialogCloser;

		public YesNoDialogViewModel(string text, ConfirmationDefaultMessageBoxButton defaultButton, IDialogCloser dialogCloser)
		{
			Guard.CheckNotEmpty(text, "text");

			Text = text;

			_defaultButton = defaultButton;
			_dialogCloser = dialogCloser;
		}

		public string Text { get; private set; }

		public ICommand YesCommand { get { return MakeCommand(DialogResult.Yes); } }
		public ICommand NoCommand { get { return MakeCommand(DialogResult.No); } }
		/// <summary>
		/// Cancelling gives the same result as answering No.
		/// </summary>
		public ICommand CancelCommand { get { return NoCommand; } }

		public bool IsYesButtonDefault { get { return _defaultButton == ConfirmationDefaultMessageBoxButton.Ok; } }
		public bool IsNoButtonDefault { get { return _defaultButton == ConfirmationDefaultMessageBoxButton.Cancel; } }
		
		/// <summary>
		/// The default button gets tab index 0 and the other gets 1; if the setting is neither Ok
		/// nor Cancel, both buttons get 1.
		/// </summary>
		public int YesButtonTabIndex { get { return IsYesButtonDefault ? 0 : 1; } }
		public int NoButtonTabIndex { get { return IsNoButtonDefault ? 0 : 1; } }

		private ICommand MakeCommand(DialogResult result)
		{
			// A new command is built on every property read, and each one closes the dialog with
			// its captured result.
			return new CommandSkeleton(() => _dialogCloser.CloseWithResult(result));
		}
	}
}
