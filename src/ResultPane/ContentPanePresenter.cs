/*
 * Chooses which element a result pane shows while its content loads and saves, and exposes that
 * choice as CurrentControl with change notification. Two modes are tracked. Content means the
 * wrapped pane is shown; OtherPanes covers the busy, error and empty panes. ContentShowing and
 * ContentHiding fire when the mode changes while the pane is shown, and when the pane is shown or
 * hidden while in Content mode. Load and save notifications must arrive in start/finish pairs for
 * the panes to be right.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Enterprise.Common;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
    public abstract class ContentPanePresenter : ViewModelBase
    {
        /// <summary>
        /// Both events start with a no-op handler, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public event Action ContentShowing = Actions.DoNothing;
        public event Action ContentHiding = Actions.DoNothing;

        protected ContentPanePresenter()
        {
        }

        public UIElement EmptyPane
        {
            // Setting the empty pane also shows it at once, without changing the mode.
            set
            {
                _emptyPane = value;
                CurrentControl = _emptyPane;
            }
        }

        public UIElement BusyPane { private get; set; }

        public UIElement ErrorPane { private get; set; }

        public IGeneralErrorPresenter ErrorPresenter { private get; set; }

        public IGeneralErrorPresenter MessageErrorPresenter { private get; set; }

        public IUIElementPresenter ControlGreyer { private get; set; }

        public UIElement CurrentControl
        {
            get { return _currentControl; }
            private set
            {
                _currentControl = value;
                InvokePropertyChanged(() => CurrentControl);
            }
        }

        public void LoadStarted()
        {
            if (BlockInReload) SwitchToState(PresentingMode.OtherPanes);
            // After a successful load, a reload keeps the loaded content instead of the busy pane.
            // With BlockInReload true (the default), a LoadCompleted then LoadStarted sequence
            // switches to OtherPanes, raising ContentHiding if the pane is shown, and shows the
            // wrapped pane disabled inside ControlGreyer. With BlockInReload false, the mode stays
            // Content and the wrapped pane is shown unchanged. A first load, or one after a
            // failure, shows BusyPane.
            CurrentControl = _lameLoadOkFlagToBeRedesigned ? GetReloadingPane() : BusyPane;
        }

        public virtual void LoadCompleted()
        {
            SwitchToState(PresentingMode.Content);
            _lameLoadOkFlagToBeRedesigned = true;
            CurrentControl = GetWrappedPaneGuarded();
            // GrayOutWrappedPane sets IsEnabled to false, so the pane is enabled again here.
            CurrentControl.IsEnabled = true;
        }

        public virtual void LoadFailed([SuppressMessage("ReSharper", "UnusedParameter.Global")] Exception exception)
        {
            SwitchToState(PresentingMode.OtherPanes);
            // Clearing the flag makes the next LoadStarted show BusyPane rather than stale
            // content.
            _lameLoadOkFlagToBeRedesigned = false;
            if (ErrorPresenter != null)
                ErrorPresenter.PresentError(exception);
            CurrentControl = ErrorPane;
        }

        public void SaveStarted()
        {
            SwitchToState(PresentingMode.OtherPanes);
            CurrentControl = BusyPane;
        }

        public void SaveCompleted()
        {
            // Success and failure both end in Content mode with a freshly fetched wrapped pane.
            ProcessSaveFinished();
        }

        public void SaveFailed([SuppressMessage("ReSharper", "UnusedParameter.Global")] Exception e)
        {
            ProcessSaveFinished();
        }

        public void OnShowing()
        {
            _showing = true;
            if (_presentingMode == PresentingMode.Content)
                ContentShowing();
        }

        public void OnHiding()
        {
            _showing = false;
            if (_presentingMode == PresentingMode.Content)
                ContentHiding();
        }

        protected abstract UIElement GetWrappedPane();

        private UIElement GetReloadingPane()
        {
            return BlockInReload ? GrayOutWrappedPane() : GetWrappedPaneGuarded();
        }

        private void ProcessSaveFinished()
        {
            SwitchToState(PresentingMode.Content);
            CurrentControl = GetWrappedPaneGuarded();
        }

        private void SwitchToState(PresentingMode newPresentingMode)
        {
            // Returning early on an unchanged mode means the events fire only on real transitions.
            if (_presentingMode == newPresentingMode)
            {
                return;
            }
            _presentingMode = newPresentingMode;

            switch (newPresentingMode)
            {
                case PresentingMode.Content:
                    if (_showing) ContentShowing();
                    break;
                case PresentingMode.OtherPanes:
                    if (_showing) ContentHiding();
                    break;
                default:
                    throw new InvalidEnumValueException(newPresentingMode);
            }
        }

        private UIElement GetWrappedPaneGuarded()
        {
            try
            {
                return GetWrappedPane();
            }
            catch (Exception exception)
            {
                MessageErrorPresenter.PresentError(exception);
                // The error is shown through MessageErrorPresenter and then rethrown, so callers
                // still see the failure.
                throw;
            }
        }

        private UIElement GrayOutWrappedPane()
        {
            var unwrappedPane = GetWrappedPaneGuarded();
            unwrappedPane.IsEnabled = false;
            return ControlGreyer.PresentUIElement(unwrappedPane);
        }

        #region Inner Types

        private enum PresentingMode
        {
            Content,
            OtherPanes
        } ;

        #endregion

        #region Data

        private UIElement _emptyPane;
        private UIElement _currentControl;
        private bool _lameLoadOkFlagToBeRedesigned;
        /// <summary>
        /// Starts in OtherPanes, so the first LoadCompleted counts as a transition and raises
        /// ContentShowing if the pane is already shown.
        /// </summary>
        PresentingMode _presentingMode = PresentingMode.OtherPanes;
        private bool _showing;

        public bool BlockInReload { private get; set; } = true;

        #endregion
    }
}
