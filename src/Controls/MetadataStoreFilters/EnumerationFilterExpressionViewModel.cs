/*
 * Edits a filter that matches a metadata field against one member of an enumeration type given at
 * construction. SkippedItems lists members the filter must not start with, and every assignment to
 * it resets Value to the first member not in that list. The expression compares the field either
 * with the member's name string or with its integer value, as chosen by a constructor flag.
 * Settings always store the member's name, and loading parses that name back into the enumeration
 * type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

using Enterprise.Common;
using Enterprise.Backup.MetadataStore.MetadataFiltering;
using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;


namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public class EnumerationFilterExpressionViewModel
    : TypedFilterExpressionViewModelBase<IEnumerationFilterSettings>
    {
        public EnumerationFilterExpressionViewModel(Type enumerationType, List<object> skippedItems, bool doUseEnumValueAsString = false)
        {
            _doUseEnumValueAsString = doUseEnumValueAsString;
            _enumerationType = enumerationType;
            // Goes through the property so SetValue runs and Value starts as the first member that
            // is not skipped.
            SkippedItems = skippedItems;
        }

        public EnumerationFilterExpressionViewModel(Type enumerationType, bool doUseEnumValueAsString = false)
            : this(enumerationType, new List<object>(), doUseEnumValueAsString)
        {
        }

        public object Value
        {
            get
            {
                return _value;
            }

            set
            {
                // == on object compares references, so a newly boxed copy of the same member still
                // counts as a change and notifies.
                if (_value == value)
                {
                    return;
                }

                _value = value;
                this.InvokePropertyChanged(() => Value);
            }
        }

        public List<object> SkippedItems
        {
            get
            {
                return _skippedItems;
            }

            set
            {
                _skippedItems = value;
                SetValue();
                this.InvokePropertyChanged(() => SkippedItems);
            }
        }

        public override MetadataFilteringExpression CreateFilteringExpression()
        {
            // With the flag off, a member whose underlying value is 2 is sent as the int 2; with
            // it on, it is sent as the member's name.
            return new BinaryPredicate(FieldName, BinaryPredicateTypes.Equal, _doUseEnumValueAsString ? Value.ToString() : (object)Convert.ToInt32(Value));
        }

        protected override void SaveSettingsCore(IEnumerationFilterSettings settings)
        {
            // Stored as the name whatever the flag, so the saved form matches what
            // LoadSettingsCore parses.
            settings.EnumerationFilterValue = Value.ToString();
        }

        protected override void LoadSettingsCore(IEnumerationFilterSettings settings)
        {
            // Enum.Parse throws if the stored name is not a member of the type.
            Value = Enum.Parse(_enumerationType, settings.EnumerationFilterValue);
        }

        private void SetValue()
        {
            // Members are scanned in the order Enum.GetValues returns them; Contains matches boxed
            // values by value. First throws if every member is skipped.
            Value = Enum.GetValues(_enumerationType)
                .Cast<object>()
                .First(item => !SkippedItems.Contains(item));
        }

        private readonly bool _doUseEnumValueAsString;
        private readonly Type _enumerationType;
        private object _value;
        private List<object> _skippedItems;
    }
}
