/*
 * Number filter row: builds an equality predicate on FieldName from the typed text, and stores
 * that raw text, not the parsed number, in INumberFilterSettings.
 */
using System.Linq;
using Enterprise.Backup.MetadataStore.MetadataFiltering;
using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;
using Enterprise.Ui.Mmc.Presentation.Validation;

namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public sealed class NumberFilterExpressionViewModel
        : NumberFilterExpressionViewModelBase<INumberFilterSettings>
    {
        public NumberFilterExpressionViewModel(string invaludNumberMessage)
            :base(invaludNumberMessage)
        {}

        public override MetadataFilteringExpression CreateFilteringExpression()
        {
            // TryParse yields a sequence. An empty one, from text that does not parse, makes the
            // row return EverythingFilterValue instead of a predicate.
            var number = TryParse(ValueText).ToArray();
            return !number.Any()
                ? EverythingFilterValue
                : new BinaryPredicate(FieldName, BinaryPredicateTypes.Equal, number.Single());
        }

        protected override void SaveSettingsCore(INumberFilterSettings settings)
        {
            settings.ValueText = ValueText;
        }

        protected override void LoadSettingsCore(INumberFilterSettings settings)
        {
            ValueText = settings.ValueText;
        }
    }
}
