/*
 * One row of the filter list: a chosen field descriptor plus the editor view model for its
 * condition. Changing SelectedFilter disposes the current editor and asks the factory for a new
 * one for that descriptor, so the row keeps one editor at a time. Remove hands this row to a
 * callback from the owner, which decides what removal does. Both public constructors share a
 * private one that stores the factory and builds Remove.
 */
using System;
using System.Windows.Input;
using System.Linq.Expressions;

using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;


namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public sealed class FilterItemViewModel : ViewModelBase, IDisposable
    {
        public FilterItemViewModel(FilterExpressionDescriptor filterDescriptor,
                                   FilterExpressionViewModelBase expressionViewModel,
                                   Action<FilterItemViewModel> removeItem,
                                   IFilterExpressionFactory filterExpressionFactory)
            : this(removeItem, filterExpressionFactory)
        {
            // Set through the field, bypassing the setter, so the factory is not called and the
            // supplied editor is kept.
            _selectedFilter = filterDescriptor;
            ExpressionViewModel = expressionViewModel;
        }

        public FilterItemViewModel(FilterExpressionDescriptor filterDescriptor,
                                   Action<FilterItemViewModel> removeItem,
                                   IFilterExpressionFactory filterExpressionFactory)
            : this(removeItem, filterExpressionFactory)
        {
            // Goes through the setter; _selectedFilter is still null, so the factory creates the
            // first editor.
            SelectedFilter = filterDescriptor;
        }

        private FilterItemViewModel(Action<FilterItemViewModel> removeItem,
                                   IFilterExpressionFactory filterExpressionFactory)
        {
            _filterExpressionFactory = filterExpressionFactory;

            // The command passes the row itself to the owner's callback.
            Remove = new CommandSkeleton(() => removeItem(this));
        }

        public FilterExpressionViewModelBase ExpressionViewModel
        {
            get
            {
                return _expressionViewModel;
            }

            private set
            {
                if (_expressionViewModel == value)
                {
                    return;
                }

                _expressionViewModel = value;
                this.InvokePropertyChanged(() => ExpressionViewModel);
            }
        }

        public ICommand Remove { get; private set; }

        /// <summary>
        /// A plain property; changing it raises no change notification.
        /// </summary>
        public bool IsApplied { get; set; }

        public FilterExpressionDescriptor[] FilterNames
        {
            get
            {
                // Read from the factory on each access.
                return _filterExpressionFactory.FilterDescriptors;
            }
        }

        public FilterExpressionDescriptor SelectedFilter
        {
            get
            {
                return _selectedFilter;
            }

            set
            {
                // Equals compares only FieldName, so picking a descriptor for the same field with
                // another caption keeps the current editor.
                if ((_selectedFilter != null) && (_selectedFilter.Equals(value)))
                {
                    return;
                }

                _selectedFilter = value;

                if (_expressionViewModel != null)
                {
                    // The old editor is disposed before it is replaced, which removes its
                    // validated properties.
                    _expressionViewModel.Dispose();
                }

                ExpressionViewModel = _filterExpressionFactory.CreateFilterExpressionViewModel(value);

                this.InvokePropertyChanged(() => SelectedFilter);
            }
        }

        public void Dispose()
        {
            // Only the current editor needs disposing; earlier ones were disposed when they were
            // replaced.
            _expressionViewModel.Dispose();
        }

        private readonly IFilterExpressionFactory _filterExpressionFactory;

        private FilterExpressionViewModelBase _expressionViewModel;
        private FilterExpressionDescriptor _selectedFilter;
    }
}
