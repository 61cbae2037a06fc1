/*
 * Tracks paging over ItemCount items shown ActualPageSize at a time, with a 1-based CurrentPage
 * and four navigation commands. TotalPages is derived on each read. Each setter that can change
 * TotalPages calls UpdateTotalPagesAndCurrentPage to pull the current page back into range, then
 * refreshes ItemCount, Information and the commands' can-execute state. Navigation resolves a
 * target page from an origin plus an offset, and CurrentPage coerces it into 1..TotalPages. With
 * no items, CurrentPage reads 1 and ignores writes.
 */
using System;
using System.Globalization;
using System.IO;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Helpers;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class PageNavigatorViewModel : HideableAndDisableableViewModel
    {
        private int _pageSize;
        /// <summary>
        /// Pages are 1-based; 1 is also what the getter reports when there are no pages.
        /// </summary>
        private int _currentPage = 1;
        private int _itemCount;
        private readonly IResourceProvider _resourceProvider;

        /// <summary>
        /// Both events start as Actions.DoNothing so they can be raised without a null check.
        /// </summary>
        public event Action ActualPageSizeChanged = Actions.DoNothing;
        public event Action ItemsCountChanged = Actions.DoNothing;

        public PageNavigatorViewModel(IResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
            // Assigned here so the CurrentPage setter can raise the event without a null check;
            // later subscribers are combined with this handler.
            CurrentPageChanged = () => this.InvokePropertyChanged(() => CurrentPage);
            // Set on the field so construction raises no notifications. The commands must exist
            // before any setter runs, since ReportChangedItemCountAndVisibleElements calls each of
            // them.
            _pageSize = 100;

            SetupNavigationCommands();
            this.AddValidatedProperty(() => CurrentPage, ValidateCurrentPage);
        }

        #region ViewModel and nested models properties

        public int TotalPages
        {
            get
            {
                // A page size of 0 counts as 1. Example: 250 items at 100 per page give ceil(2.5)
                // = 3 pages; with size 0 they give 250.
                int divider = _pageSize > 0 ? _pageSize : 1;
                return (int)Math.Ceiling((double)_itemCount / divider);
            }
        }

        public int ActualPageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                value.ArgumentInRange("ActualPageSize", 0, int.MaxValue);
                if (_pageSize == value)
                {
                    return;
                }

                // TotalPages is refreshed and the current page clamped before
                // ActualPageSizeChanged fires, so listeners see a page that is already in range.
                _pageSize = value;
                this.InvokePropertyChanged(() => ActualPageSize);
                UpdateTotalPagesAndCurrentPage();
                ActualPageSizeChanged();
                ReportChangedItemCountAndVisibleElements();
            }
        }

        public int ItemCount
        {
            get
            {
                return _itemCount;
            }
            set
            {
                value.ArgumentInRange("ItemCount", 0, int.MaxValue);

                if (_itemCount == value)
                {
                    return;
                }

                // Example: on page 5 of 5 at 100 per page, dropping ItemCount to 250 gives 3 pages
                // and moves CurrentPage to 3.
                _itemCount = value;
                UpdateTotalPagesAndCurrentPage();
                ReportChangedItemCountAndVisibleElements();
                ItemsCountChanged();
            }
        }

        public int CurrentPage
        {
            get
            {
                // With no pages the stored value is kept but not reported, so bindings show 1.
                return IsValidState ? _currentPage : 1;
            }

            set
            {
                // Writes are ignored while there are no pages. The equality test uses the raw
                // value and coercion follows, so writing 7 with 5 pages stores 5.
                if (!IsValidState || value == _currentPage)
                {
                    return;
                }

                _currentPage = CoercePageNumber(value);
                CurrentPageChanged();
                ReportChangedItemCountAndVisibleElements();
            }
        }

        public string Information
        {
            get
            {
                return _resourceProvider.GetString_PageableViewModel_Information(TotalPages.ToString(CultureInfo.InvariantCulture));
            }
        }
        
        public CommandSkeleton GoToFirstPageCommand { get; private set; }

        public CommandSkeleton GoToNextPageCommand { get; private set; }
        
        public CommandSkeleton GoToPreviousPageCommand { get; private set; }
        
        public CommandSkeleton GoToLastPageCommand { get; private set; }

        #endregion

        public event Action CurrentPageChanged;

        /// <summary>
        /// None does nothing; values outside the enum throw InvalidEnumValueException.
        /// </summary>
        public void ProcessPageNavigationCommand(PageNavigationType commandType)
        {
            switch (commandType)
            {
                case PageNavigationType.FirstPage:
                    NavigateToPage(0, SeekOrigin.Begin);
                    break;
                case PageNavigationType.NextPage:
                    NavigateToPage(1, SeekOrigin.Current);
                    break;
                case PageNavigationType.PreviousPage:
                    NavigateToPage(-1, SeekOrigin.Current);
                    break;
                case PageNavigationType.LastPage:
                    NavigateToPage(0, SeekOrigin.End);
                    break;
                case PageNavigationType.None:
                    break;
                default:
                    throw new InvalidEnumValueException(commandType);
            }
        }
         
        private bool IsValidState
        {
            get
            {
                return TotalPages > 0;
            }
        }

        /// <summary>
        /// Reads go through the CurrentPage getter, so with no pages it sees 1 and the range check
        /// is skipped; otherwise 0 or a page past TotalPages yields the localized range message.
        /// </summary>
        private string ValidateCurrentPage()
        {
            if (CurrentPage < 0)
            {
                return _resourceProvider.GetString_Backup_CurrentPageShouldNotBeNegative();
            }

            if (TotalPages > 0)
            {
                if (CurrentPage == 0 || CurrentPage > TotalPages)
                {
                    return _resourceProvider.GetString_Backup_CurrentPageShouldBeBetween(
                        TotalPages.ToString(CultureInfo.InvariantCulture)
                        );
                }
            }

            return ValidationSucceeded;
        }
        
        private int CoercePageNumber(int pageNumber)
        {
            if (pageNumber < 1)
            {
                return 1;
            }

            // This is reached only from the setter in a valid state, so TotalPages is at least 1
            // and the result lies in 1..TotalPages.
            return (pageNumber > TotalPages) ? TotalPages : pageNumber;
        }

        private void UpdateTotalPagesAndCurrentPage()
        {
            this.InvokePropertyChanged(() => TotalPages);

            // When TotalPages is 0 the getter returns 1, so the assignment below runs and the
            // setter ignores it.
            if (CurrentPage <= TotalPages)
            {
                return;
            }

            CurrentPage = Math.Max(1, TotalPages);
        }

        private void ReportChangedItemCountAndVisibleElements()
        {
            // Information embeds TotalPages, and the commands' CanExecute depends on CurrentPage
            // and TotalPages, so all of them are refreshed together.
            this.InvokePropertyChanged(() => ItemCount); 
            this.InvokePropertyChanged(() => Information);
            var commands = new[] { GoToFirstPageCommand, GoToNextPageCommand, GoToPreviousPageCommand, GoToLastPageCommand };
            foreach (var command in commands)
            {
                command.RaiseCanExecuteChanged();
            }
        }

        private bool CanNavigateToPage(int pageIndex, SeekOrigin origin)
        {
            // Enabled only when the target differs from the current page and lies in
            // 1..TotalPages. Example: on page 3 of 3, Next targets 4 and Last targets 3, so both
            // are disabled.
            return CurrentPage != CalculatePageIndex(pageIndex, origin) && 
                CalculatePageIndex(pageIndex, origin) > 0 &&
                    !(CalculatePageIndex(pageIndex, origin) > TotalPages);
        }

        private void NavigateToPage(int pageIndex, SeekOrigin origin)
        {
            CurrentPage = CalculatePageIndex(pageIndex, origin);
        }

        private int CalculatePageIndex(int pageIndex, SeekOrigin origin)
        {
            return GetIndexOfOrigin(origin) + pageIndex;
        }

        /// <summary>
        /// Begin maps to page 1, Current to the current page and End to the last page, so an offset
        /// of 0 from End targets TotalPages.
        /// </summary>
        private int GetIndexOfOrigin(SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    return 1;
                case SeekOrigin.Current:
                    return CurrentPage;
                case SeekOrigin.End:
                    return TotalPages;
                default:
                    throw new ArgumentException("Invalid value for argument SeekOrigin argument: " + origin.ToString());
            }
        }

        private void SetupNavigationCommands()
        {
            // Each command's CanExecute uses the same offset and origin that
            // ProcessPageNavigationCommand later passes to NavigateToPage.
            GoToFirstPageCommand = new CommandSkeleton(() => ProcessPageNavigationCommand(PageNavigationType.FirstPage), () => CanNavigateToPage(0, SeekOrigin.Begin));
            GoToNextPageCommand = new CommandSkeleton(() => ProcessPageNavigationCommand(PageNavigationType.NextPage), () => CanNavigateToPage(1, SeekOrigin.Current));
            GoToPreviousPageCommand = new CommandSkeleton(() => ProcessPageNavigationCommand(PageNavigationType.PreviousPage), () => CanNavigateToPage(-1, SeekOrigin.Current));
            GoToLastPageCommand = new CommandSkeleton(() => ProcessPageNavigationCommand(PageNavigationType.LastPage), () => CanNavigateToPage(0, SeekOrigin.End));
        }
    }
}
