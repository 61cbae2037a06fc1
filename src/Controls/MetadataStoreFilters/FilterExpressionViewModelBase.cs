/*
 * Base for each filter editor: it holds the metadata field name, builds a filtering expression
 * from the editor's state, and saves or loads settings. SaveSettings and LoadSettings handle the
 * field name themselves and then hand the rest to the Core methods a subclass implements. Dispose
 * removes all validated properties registered on the view model.
 */
using System;
using System.Linq.Expressions;

using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;
using Enterprise.Backup.MetadataStore.MetadataFiltering;
using Enterprise.Ui.Mmc.Presentation.ViewModel;


namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public abstract class FilterExpressionViewModelBase : ViewModelBase, IDisposable
    {
        protected FilterExpressionViewModelBase() { }

        /// <summary>
        /// Outside code may set the field, but only subclasses can read it.
        /// </summary>
        public string FieldName { protected get; set; }

        public abstract MetadataFilteringExpression CreateFilteringExpression();

        public void SaveSettings(IFilterItemSettings settings)
        {
            settings.FieldName = FieldName;
            SaveSettingsCore(settings);
        }

        public void LoadSettings(IFilterItemSettings settings)
        {
            // The field name is set before LoadSettingsCore, so the subclass already sees it while
            // loading.
            FieldName = settings.FieldName;
            LoadSettingsCore(settings);
        }

// ReSharper disable InconsistentNaming
        protected abstract void SaveSettingsCore(IFilterItemSettings settingsBase);

        protected abstract void LoadSettingsCore(IFilterItemSettings settingsBase);
// ReSharper restore InconsistentNaming

        public void Dispose()
        {
            RemoveAllValidatedProperties();
        }
    }
}
