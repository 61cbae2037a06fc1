/*
 * Lets a filter row work with its own settings type. The sealed untyped overrides cast
 * IFilterItemSettings to TSettings and forward to the typed abstract methods that subclasses
 * implement.
 */
using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;

namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public abstract class TypedFilterExpressionViewModelBase<TSettings>
        : FilterExpressionViewModelBase
    {
        protected abstract void SaveSettingsCore(TSettings settingsBase);

        protected abstract void LoadSettingsCore(TSettings settingsBase);

        protected sealed override void SaveSettingsCore(IFilterItemSettings settingsBase)
        {
            // A settings object that is not a TSettings makes this cast throw
            // InvalidCastException.
            SaveSettingsCore((TSettings)settingsBase);
        }

        protected sealed override void LoadSettingsCore(IFilterItemSettings settingsBase)
        {
            LoadSettingsCore((TSettings)settingsBase);
        }
    }
}
