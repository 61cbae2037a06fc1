/*
 * Supplies filter descriptors, including a default one, and builds a filter view model for a
 * chosen descriptor.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public interface IFilterExpressionFactory
    {
        FilterExpressionDescriptor DefaultFilterDescriptor { get; }

        FilterExpressionDescriptor[] FilterDescriptors { get; }

        FilterExpressionViewModelBase CreateFilterExpressionViewModel(FilterExpressionDescriptor filterDescriptor);
    }
}
