/*
 * Runs a wizard-style dialog over the pages listed in the arguments, tracking the shown page by
 * its index. Each page's view is created the first time the page is shown and bound to that page's
 * view model. The current index decides the current page, its view, the cursor and whether Next
 * reads Finish. Back and Next are enabled or disabled by the current page's busy state, and every
 * page's IsBusyChanged refreshes the cursor and both commands. Finishing and cancelling both close
 * the dialog through the dialog closer, with OK or Cancel.
 */
namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
	using System.Windows;
	using System.Windows.Input;
	using Enterprise.Common.Localizing;
	using Enterprise.Ui.Mmc.Presentation.Commands;
	using Enterprise.Ui.Mmc.Presentation.Presenters;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using DialogResult = System.Windows.Forms.DialogResult;

	/// <summary>
	/// A window that leads the user through its pages in order. Next leaves a page only when the page's
	/// validation succeeds (else its first error is shown); on the last page it finishes, closing the window
	/// with OK. Cancel closes the window with Cancel. Back and Next are disabled while the page is busy.
	/// </summary>
	public class NavigationWindowViewModel : ViewModelBase, INavigationWindowViewModel, ISwitchableView
	{
		private readonly NavigationWindowViewModelArguments _arguments;
		/// <summary>
		/// One slot per page; a slot stays null until ShowPage first shows that page. Its length is
		/// the page count that IsLastPage uses.
		/// </summary>
		private readonly FrameworkElement[] _pageViews;
		private readonly CommandSkeleton _backCommand;
		private readonly CommandSkeleton _nextCommand;
		private int _currentPageIndex;

		public NavigationWindowViewModel(NavigationWindowViewModelArguments arguments)
		{
			_arguments = arguments;
			_pageViews = new FrameworkElement[arguments.ViewModelsAndViewFactories.Length];

			// The index > 0 check keeps ShowPage from being asked for index -1, which would fall
			// outside the page arrays.
			_backCommand = new CommandSkeleton(() => ShowPage(_currentPageIndex - 1), () => !CurrentPage.IsBusy && _currentPageIndex > 0);
			_nextCommand = new CommandSkeleton(GoNext, () => !CurrentPage.IsBusy);
			CancelCommand = new CommandSkeleton(Cancel);

			// Every page is subscribed, not only the shown one; the handler reads only the current
			// page, so a change on any page just re-queries it.
			foreach (WizardPageDescriptor page in arguments.ViewModelsAndViewFactories)
			{
				page.PageViewModel.IsBusyChanged += OnPageIsBusyChanged;
			}

			// ShowPage(0) indexes the first page, so the arguments need at least one page
			// descriptor.
			ShowPage(0);
		}

		public IHelpExecuter HelpExecuter
		{
			get { return _arguments.HelpExecuter; }
		}

		public Cursor Cursor
		{
			get { return CurrentPage.IsBusy ? Cursors.Wait : Cursors.Arrow; }
		}

		public IRaisableCommand BackCommand
		{
			get { return _backCommand; }
		}

		public IRaisableCommand NextCommand
		{
			get { return _nextCommand; }
		}

		public IRaisableCommand CancelCommand { get; private set; }

		public string BackButtonText
		{
			get { return _arguments.ResourceProvider.GetString_Navigation_Back(); }
		}

		public string NextButtonText
		{
			get
			{
				return IsLastPage
					? _arguments.ResourceProvider.GetString_Navigation_Finish()
					: _arguments.ResourceProvider.GetString_Navigation_Next();
			}
		}

		public string CancelButtonText
		{
			get { return _arguments.ResourceProvider.GetString_Common_Cancel(); }
		}

		public ISwitchableView PageView
		{
			get { return this; }
		}

		public FrameworkElement CurrentControl
		{
			get { return _pageViews[_currentPageIndex]; }
		}

		private PageViewModel CurrentPage
		{
			get { return _arguments.ViewModelsAndViewFactories[_currentPageIndex].PageViewModel; }
		}

		private bool IsLastPage
		{
			// With 3 pages, index 2 is the last; Next then reads Finish, and a valid page closes
			// the dialog with OK.
			get { return _currentPageIndex == _pageViews.Length - 1; }
		}

		protected virtual void Cancel()
		{
			_arguments.DialogCloser.CloseWithResult(DialogResult.Cancel);
		}

		private void GoNext()
		{
			PageViewModel page = CurrentPage;
			// Validation comes before the last-page check, so Finish also needs a valid page.
			if (!page.IsValidationSucceeded)
			{
				_arguments.UserNotifier.ShowError(page.ValidationInformation.FirstError);
				return;
			}

			if (IsLastPage)
			{
				_arguments.DialogCloser.CloseWithResult(DialogResult.OK);
				return;
			}

			ShowPage(_currentPageIndex + 1);
		}

		private void ShowPage(int pageIndex)
		{
			_currentPageIndex = pageIndex;

			// The view is built only once, so the page keeps its view across Back and Next.
			if (_pageViews[pageIndex] == null)
			{
				WizardPageDescriptor page = _arguments.ViewModelsAndViewFactories[pageIndex];
				FrameworkElement pageView = page.CreatePageView();
				pageView.DataContext = page.PageViewModel;
				_pageViews[pageIndex] = pageView;
			}

			_arguments.Logger.Write(NavigationWindowViewModelEvents.PageDisplayed);

			// This runs only after the new view is stored, so a read of CurrentControl that it
			// triggers gets the new page's view.
			OnPropertiesChanged();
			// Back depends on the new index and both commands depend on the new page's busy state.
			RaiseNavigationCanExecuteChanged();
		}

		private void OnPageIsBusyChanged()
		{
			// Cursor shows the wait cursor while the current page is busy.
			InvokePropertyChanged(() => Cursor);
			RaiseNavigationCanExecuteChanged();
		}

		private void RaiseNavigationCanExecuteChanged()
		{
			_backCommand.RaiseCanExecuteChanged();
			_nextCommand.RaiseCanExecuteChanged();
		}
	}
}
