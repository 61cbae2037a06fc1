/*
 * Declares a filter view model: an observable list of filter items, a method building a
 * MetadataFilteringExpression, an apply command, and an event that carries such an expression.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters {
    using System.Collections.ObjectModel;

    using Enterprise.Ui.Mmc.Presentation.Commands;

    using Enterprise.Backup.MetadataStore.MetadataFiltering;

    public interface IFiltersViewModel
    {
        ObservableCollection<FilterItemViewModel> FilterItems { get; }
        MetadataFilteringExpression CreateFilteringExpression();

        IRaisableCommand ApplyFiltersCommand { get; }

        event System.Action<MetadataFilteringExpression> FiltersApplied;
    }
}
