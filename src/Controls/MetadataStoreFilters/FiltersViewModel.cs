/*
 * Manages a list of metadata filter rows, combines the applied ones into a single AND-aggregated
 * filtering expression and raises FiltersApplied with it. The constructor restores rows from
 * IFiltersSerializer and applies them at once, and SaveFilters writes every row back through the
 * same serializer. Applying marks every row as applied, but it happens only while
 * ValidationViewModel reports no errors. The apply command's availability follows validation
 * changes. Removing a row disposes it and re-applies the rest.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Enterprise.Backup.MetadataStore.MetadataFiltering;
using Enterprise.Common;
using Enterprise.Common.Collections;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Validation;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public class FiltersViewModel : ViewModelBase, IFiltersViewModel
    {
        private readonly IFilterExpressionFactory _filterExpressionFactory;
        private readonly IFiltersSerializer _filtersSerializer;
        /// <summary>
        /// IsFiltersLimitReached becomes true once the row count reaches this value.
        /// </summary>
        private const int FiltersCountLimit = 10;

        public event Action<MetadataFilteringExpression> FiltersApplied = Actions.DoNothing;

        public FiltersViewModel(
            IFilterExpressionFactory filterExpressionFactory,
            IFiltersSerializer filtersSerializer)
        {
            ValidationViewModel = new ValidationViewModel(false);

            _filterExpressionFactory = filterExpressionFactory;
            _filtersSerializer = filtersSerializer;

            FilterItems = new ObservableCollection<FilterItemViewModel>();
            AddFilterCommand = new CommandSkeleton(() => AddFilter(filterExpressionFactory));
            ApplyFiltersCommand = new CommandSkeleton(ApplyFilters, AreFiltersValid);
            // Keeps the apply command's enabled state in step with AreFiltersValid whenever
            // validation results change.
            ValidationViewModel.ValidationResultChanged += () => ApplyFiltersCommand.RaiseCanExecuteChanged();

            // Any FiltersApplied raised during this call reaches only the default do-nothing
            // handler, because no outside subscriber can attach before construction ends.
            RestoreAppliedFilters();
        }

        public ObservableCollection<FilterItemViewModel> FilterItems { get; }

        public IEnumerable<FilterItemViewModel> AppliedFilters
        {
            // Evaluated lazily on each enumeration, so it reflects IsApplied at the time it is
            // read.
            get { return FilterItems.Where(item => item.IsApplied); }
        }

        public ICommand AddFilterCommand { get; }

        public IRaisableCommand ApplyFiltersCommand { get; }

        public ValidationViewModel ValidationViewModel { get; }

        public bool IsFiltersLimitReached
        {
            get
            {
                return FilterItems.Count >= FiltersCountLimit;
            }
        }

        public MetadataFilteringExpression CreateFilteringExpression()
        {
            // When no rows are applied, the aggregate receives an empty array.
            return new AndAggregatedExpression(AppliedFilters
                .Select(item => item.ExpressionViewModel.CreateFilteringExpression())
                .ToArray());
        }

        public void SaveFilters()
        {
            // Every row is saved, whether applied or not.
            var filtersSerializingItems = FilterItems
                .Select(item => new FiltersSerializingItem(item.SelectedFilter, item.ExpressionViewModel));
            _filtersSerializer.Serialize(filtersSerializingItems);
        }

        public void ApplyFilters()
        {
            // Validity is checked again here because RemoveItem and ReplaceFiltersWithRange call
            // this method directly, not only through the command.
            if (AreFiltersValid())
            {
                FilterItems.ForEach(item => item.IsApplied = true);
                FiltersApplied(CreateFilteringExpression());
            }
        }

        protected void RemoveItem(FilterItemViewModel filterItemViewModel)
        {
            RemoveAndDisposeFilter(filterItemViewModel);

            ApplyFiltersCommand.RaiseCanExecuteChanged();
            // Removal changes the filter set, so the remaining rows are re-applied straight away.
            ApplyFilters();
        }

        protected void ReplaceFiltersWithRange(IEnumerable<FilterItemViewModel> newFilterItems)
        {
            // The array copy is needed because RemoveAndDisposeFilter removes from FilterItems,
            // and changing a collection while enumerating it throws.
            FilterItems.ToArray().ForEach(RemoveAndDisposeFilter);
            FilterItems.AddRange(newFilterItems);

            ApplyFiltersCommand.RaiseCanExecuteChanged();
            ApplyFilters();
        }

        private void RestoreAppliedFilters()
        {
            ReplaceFiltersWithRange(_filtersSerializer.Deserialize()
                .Select(item => new FilterItemViewModel(item.FilterDescriptor, item.ViewModel, RemoveItem, _filterExpressionFactory)));
        }

        private void AddFilter(IFilterExpressionFactory filterExpressionFactory)
        {
            FilterItems.Add(CreateFilterItemViewModel(filterExpressionFactory.DefaultFilterDescriptor));

            ApplyFiltersCommand.RaiseCanExecuteChanged();
            this.InvokePropertyChanged(() => IsFiltersLimitReached);
        }

        private FilterItemViewModel CreateFilterItemViewModel(FilterExpressionDescriptor filterDescriptor)
        {
            return new FilterItemViewModel(filterDescriptor, RemoveItem, _filterExpressionFactory);
        }

        private bool AreFiltersValid()
        {
            return !ValidationViewModel.HasValidationErrors;
        }

        private void RemoveAndDisposeFilter(FilterItemViewModel filterItemViewModel)
        {
            // Each row is disposed before it leaves the collection, and the limit flag is
            // re-raised because the count changed.
            filterItemViewModel.Dispose();
            FilterItems.Remove(filterItemViewModel);
            this.InvokePropertyChanged(() => IsFiltersLimitReached);
        }
    }
}
