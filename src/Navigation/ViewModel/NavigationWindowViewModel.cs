/*
 * Carries the navigation window's dependencies, adds an optional confirmation step before
 * cancelling, and pairs each wizard page view model with a factory for its view. The arguments
 * class is a plain holder whose setters are private, so its values are fixed once constructed. The
 * confirming subclass overrides Cancel: it either cancels at once or hands the base cancel action
 * to a confirmation requester.
 */
using System;
using System.Windows;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
    public sealed class NavigationWindowViewModelArguments
    {
        public NavigationWindowViewModelArguments(IUserNotifier userNotifier, IDialogCloser dialogCloser, WizardPageDescriptor[] viewModelsAndViewFactories, IHelpExecuter helpExecuter, IResourceProvider resourceProvider, IComponentLogger<NavigationWindowViewModelEvents> logger)
        {
            UserNotifier = userNotifier;
            DialogCloser = dialogCloser;
            ViewModelsAndViewFactories = viewModelsAndViewFactories;
            HelpExecuter = helpExecuter;
            ResourceProvider = resourceProvider;
            Logger = logger;
        }

        /// <summary>
        /// This overload supplies an EmptyComponentLogger, so callers that have no logger still get
        /// a non-null Logger.
        /// </summary>
        public NavigationWindowViewModelArguments(IUserNotifier userNotifier, IDialogCloser dialogCloser, WizardPageDescriptor[] viewModelsAndViewFactories, IHelpExecuter helpExecuter, IResourceProvider resourceProvider)
            : this(userNotifier, dialogCloser, viewModelsAndViewFactories, helpExecuter, resourceProvider, new EmptyComponentLogger<NavigationWindowViewModelEvents>())
        {
        }

        public IUserNotifier UserNotifier { get; private set; }
        public IDialogCloser DialogCloser { get; private set; }
        public WizardPageDescriptor[] ViewModelsAndViewFactories { get; private set; }
        public IHelpExecuter HelpExecuter { get; private set; }
        public IResourceProvider ResourceProvider { get; private set; }
        public IComponentLogger<NavigationWindowViewModelEvents> Logger { get; private set; }
    }

    public sealed class NavigationWindowViewModelWithCancelConfirmation : NavigationWindowViewModel
    {
        private readonly IConfirmationRequester _confirmationRequester;
        private readonly Func<bool> _showCancelConfirmation;
        private readonly string _cancelConfirmationMessage;

        /// <summary>
        /// The default predicate returns true, so every cancel asks for confirmation.
        /// </summary>
        public NavigationWindowViewModelWithCancelConfirmation(NavigationWindowViewModelArguments arguments, string cancelConfirmationMessage, IConfirmationRequester confirmationRequester)
            : this(arguments, cancelConfirmationMessage, confirmationRequester, () => true)
        {
        }

        public NavigationWindowViewModelWithCancelConfirmation(NavigationWindowViewModelArguments arguments, string cancelConfirmationMessage, IConfirmationRequester confirmationRequester, Func<bool> showCancelConfirmation)
            : base(arguments)
        {
            _cancelConfirmationMessage = cancelConfirmationMessage;
            _confirmationRequester = confirmationRequester;
            _showCancelConfirmation = showCancelConfirmation;
        }

        /// <summary>
        /// The predicate is evaluated on each call, so whether to ask can depend on state at the
        /// moment of cancelling.
        /// </summary>
        protected override void Cancel()
        {
            if (!_showCancelConfirmation())
            {
                base.Cancel();
                return;
            }

            // base.Cancel is passed as a delegate rather than called, so the actual cancel is left
            // to the requester; Cancel is given as the message box's default button.
            _confirmationRequester.RequestConfirmation(_cancelConfirmationMessage, base.Cancel, ConfirmationDefaultMessageBoxButton.Cancel);
        }
    }

    public sealed class WizardPageDescriptor
    {
        public WizardPageDescriptor(PageViewModel pageViewModel, Func<FrameworkElement> createPageView)
        {
            PageViewModel = pageViewModel;
            CreatePageView = createPageView;
        }

        public PageViewModel PageViewModel { get; private set; }
        /// <summary>
        /// Held as a delegate so a page's view is only built when the delegate is invoked.
        /// </summary>
        public Func<FrameworkElement> CreatePageView { get; private set; }
    }
}
