/*
 * Wraps an ErrorViewModel for a richer error dialog. It adds a command that copies the exception
 * details, and refresh and cancel commands that a caller can supply.
 */
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Helpers;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class RichErrorViewModel : ViewModelBase, ICancelableViewModel
    {
        /// <summary>
        /// Both commands start as CommandSkeleton.Disabled until real commands are assigned; the
        /// setters raise change notifications so the view picks up replacements.
        /// </summary>
        private ICommand _refreshCommand = CommandSkeleton.Disabled;
        private ICommand _cancelCommand = CommandSkeleton.Disabled;

        public RichErrorViewModel(ErrorViewModel errorViewModel)
        {
            ErrorViewModel = errorViewModel;
            // The details are read when the command executes, so later changes to ExceptionDetails
            // are what gets copied.
            CopyCommand = new CommandSkeleton(_ => ClipboardHelpers.SetTextReliably(ErrorViewModel.ExceptionDetails));
        }

        public ErrorViewModel ErrorViewModel { get; private set; }
       
        public ICommand CopyCommand { get; private set; }

        public ICommand RefreshCommand
        {
            get
            {
                return _refreshCommand;
            }
            set
            {
                _refreshCommand = value;
                this.InvokePropertyChanged(() => RefreshCommand);
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
            set
            {
                _cancelCommand = value;
                this.InvokePropertyChanged(() => CancelCommand);
            }
        }
    }
}
