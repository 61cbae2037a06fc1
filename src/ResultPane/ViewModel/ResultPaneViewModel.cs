/*
 * View models for the result pane. ErrorPaneViewModel rebuilds a RichErrorViewModel each time the
 * error presenter's error view model changes, and wires its refresh command to raise
 * ReloadRequested. ResultPaneParentViewModel holds the commands, help executer, validation state
 * and header and button visibility flags for the pane frame.
 */
using System;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Validation;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel
{
    public class ErrorPaneViewModel : ViewModelBase
    {
        public ErrorPaneViewModel(ViewModelBasedErrorPresenter errorPresenter)
        {
            _errorPresenter = errorPresenter;
            // The command raises ReloadRequested, which starts with a no-op handler, so executing
            // it with no subscribers does not throw.
            _reloadCommand = new CommandSkeleton(() => ReloadRequested());
            errorPresenter.ErrorViewModelChanged += Weak.Action(SetupViewModelFromErrorPresenter);
            // Called once here, so RichErrorViewModel is set before any change event arrives.
            SetupViewModelFromErrorPresenter();
        }

        public event Action ReloadRequested = Actions.DoNothing;

        public RichErrorViewModel RichErrorViewModel
        {
            get => _richErrorViewModel;
            private set
            {
                _richErrorViewModel = value;
                InvokePropertyChanged(() => RichErrorViewModel);
            }
        }

        private void SetupViewModelFromErrorPresenter()
        {
            // A new wrapper is built per change, but every wrapper shares the same reload command.
            RichErrorViewModel = new RichErrorViewModel(_errorPresenter.ErrorViewModel)
                                 {
                                     RefreshCommand = _reloadCommand
                                 };
        }

        private RichErrorViewModel _richErrorViewModel;
        private readonly ICommand _reloadCommand;
        private readonly ViewModelBasedErrorPresenter _errorPresenter;
    }

    public sealed class ResultPaneParentViewModel : ViewModelBase
    {
        public ResultPaneParentViewModel(IHelpExecuter helpExecuter)
        {
            HelpExecuter = helpExecuter;
            Validation = new ValidationViewModel(true);

            // These are plain auto-properties that raise no change notification, so their values
            // should be set before a view binds to them.
            HeaderIsVisible = true;
            ButtonsAreVisible = true;
        }

        public ICommand RefreshCommand { get; set; }
        public ICommand SaveCommand { get; set; }
        public ICommand CancelCommand { get; set; }

        public IHelpExecuter HelpExecuter { get; private set; }

        public ValidationViewModel Validation { get; private set; }

        public bool HeaderIsVisible { get; set; }
        public string NodeName { get; set; }

        public bool ButtonsAreVisible { get; set; }
    }
}
