/*
 * Pairs a filter's field descriptor with the editor view model holding its condition; both are set
 * in the constructor and only read afterwards.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public class FiltersSerializingItem
    {
        public FiltersSerializingItem(FilterExpressionDescriptor filterDescriptor, FilterExpressionViewModelBase viewModel)
        {
            FilterDescriptor = filterDescriptor;
            ViewModel = viewModel;
        }

        public FilterExpressionDescriptor FilterDescriptor { get; private set; }

        public FilterExpressionViewModelBase ViewModel
        {
            get;
            private set;
        }
    }
}
