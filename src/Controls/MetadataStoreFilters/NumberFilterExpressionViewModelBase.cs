/*
 * Base for numeric filter editors, where the user types a number as text and ValueText is
 * validated as a long. TryParse yields zero or one value, so callers can test with Any and take
 * the value without an out parameter. EverythingFilterValue is an expression available to
 * subclasses.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

using Enterprise.Backup.MetadataStore.MetadataFiltering;


namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public abstract class NumberFilterExpressionViewModelBase<T> : TypedFilterExpressionViewModelBase<T>
    {
        protected NumberFilterExpressionViewModelBase(string invaludNumberMessage)
        {
            // Must not be null before the setter runs, since the setter calls Equals on it.
            _valueText = string.Empty;

            // Validation passes when the text parses as a long and returns the constructor's
            // message otherwise: "42" passes, while "4.2", "" or "99999999999999999999" (beyond
            // long) fail.
            AddValidatedProperty(() => ValueText,
                                 () => TryParse(ValueText).Any() ? ValidationSucceeded : invaludNumberMessage);
        }
        
        public string ValueText
        {
            get
            {
                return _valueText;
            }

            set
            {
                // The comparison ignores case, so text that differs only in letter case raises no
                // notification.
                if (_valueText.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _valueText = value;
                this.InvokePropertyChanged(() => ValueText);
            }
        }
        
        protected static IEnumerable<long> TryParse(string value)
        {
            long longValue;

            if (!long.TryParse(value, out longValue))
            {
                yield break;
            }

            yield return longValue;
        }

        protected readonly MetadataFilteringExpression EverythingFilterValue = new EverythingMatchExpression();
        private string _valueText;
    }
}
