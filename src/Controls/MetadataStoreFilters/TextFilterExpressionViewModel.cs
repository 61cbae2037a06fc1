/*
 * Text filter row: holds a comparison kind and a text value, turns them into an Equal or Like
 * predicate on FieldName, and persists both in ITextFilterSettings. Unless allowEmpty is true, an
 * empty value is reported as a validation error using a localized message.
 */
using System.Linq.Expressions;
using Enterprise.Backup.MetadataStore.MetadataFiltering;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;
using Enterprise.Ui.Mmc.Presentation.Validation;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public sealed class TextFilterExpressionViewModel
        : TypedFilterExpressionViewModelBase<ITextFilterSettings>
    {
        private string _value;
        private TextFilterExpressionOperations _operations;

        public TextFilterExpressionViewModel(IResourceProvider resourceProvider, bool allowEmpty = false)
        {
            // Starting empty means that, when allowEmpty is false, a new row fails validation
            // until text is entered.
            Value = string.Empty;

            if (!allowEmpty)
            {
                this.AddValidatedProperty(() => Value,
                    () => string.IsNullOrEmpty(Value)
                              ? EnterpriseResourcesStringsResourceProviderHelper.GetString_Filter_TextIsEmpty(resourceProvider)
                              : ValidationSucceeded);
            }
        }

        public TextFilterExpressionOperations Operations
        {
            get
            {
                return _operations;
            }

            set
            {
                // The setters raise a change only for a different value, so loading identical
                // settings fires no notifications.
                if (_operations == value)
                {
                    return;
                }

                _operations = value;
                this.InvokePropertyChanged(() => Operations);
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }

            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;
                this.InvokePropertyChanged(() => Value);
            }
        }

        public override MetadataFilteringExpression CreateFilteringExpression()
        {
            switch (Operations)
            {
                case TextFilterExpressionOperations.Equal:
                    return new BinaryPredicate(FieldName, BinaryPredicateTypes.Equal, Value);

                case TextFilterExpressionOperations.Like:
                    return new BinaryPredicate(FieldName, BinaryPredicateTypes.Like, Value);

                // Any Operations value other than Equal or Like throws InvalidEnumValueException
                // rather than producing a predicate.
                default:
                    throw new InvalidEnumValueException(Operations);
            }
        }

        protected override void SaveSettingsCore(ITextFilterSettings settings)
        {
            settings.TextFilterOperations = Operations;
            settings.TextFilterValue = Value;
        }

        protected override void LoadSettingsCore(ITextFilterSettings settings)
        {
            // Assigning through the properties, not the fields, raises change notifications for
            // the loaded values.
            Operations = settings.TextFilterOperations;
            Value = settings.TextFilterValue;
        }
    }
}
