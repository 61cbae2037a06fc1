/*
 * Edits a date filter for a metadata field, where the chosen operation decides whether the single
 * Value date or the From–To period is used. Dates are held as local calendar dates and turned into
 * UTC only when the expression is built, through the injected time provider. Each operation
 * becomes one predicate, or two joined by AND, and some bounds are moved forward by one day to
 * reach the following midnight. Save and load copy the operation and all three dates, whichever
 * one the operation uses.
 */
using System;
using System.Linq.Expressions;

using Enterprise.Backup.MetadataStore.MetadataFiltering;
using Enterprise.Common;
using Enterprise.Common.Helpers;
using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;


namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public sealed class DateTimeFilterExpressionViewModel : TypedFilterExpressionViewModelBase<IDateTimeFilterSettings>
    {
        public DateTimeFilterExpressionViewModel(ICurrentTimeProvider currentTimeProvider)
        {
            _currentTimeProvider = currentTimeProvider;

            // Today's local date at midnight; Value and From start at the same date.
            To = _currentTimeProvider.GetCurrentLocalTime().Date;
            Value = From = To; 
        }

        public DateTimeFilterOperations Operations
        {
            get { return _operations; }

            set
            {
                if (_operations == value)
                {
                    return;
                }

                _operations = value;
                // IsSingleValueOperation is derived from Operations, so bindings on it must be
                // told when Operations changes.
                this.InvokePropertyChanged(() => IsSingleValueOperation);
                this.InvokePropertyChanged(() => Operations);
            }
        }

        public DateTime Value
        {
            get { return _value; }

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

        public DateTime From
        {
            get { return _from; }

            set
            {
                if (_from == value)
                {
                    return;
                }

                _from = value;
                this.InvokePropertyChanged(() => From);
            }
        }

        public DateTime To
        {
            get { return _to; }

            set
            {
                if (_to == value)
                {
                    return;
                }

                _to = value;
                this.InvokePropertyChanged(() => To);
            }
        }

        public bool IsSingleValueOperation
        {
            get
            {
                // Only IsInPeriod reads From and To; every other operation reads Value.
                return Operations != DateTimeFilterOperations.IsInPeriod;
            }
        }

        public override MetadataFilteringExpression CreateFilteringExpression()
        { 
            // Converted once up front; the IsInPeriod branch converts From and To instead and
            // ignores this.
            var utcValue = _currentTimeProvider.ConvertToUtc(Value);

            switch (Operations)
            {
                case DateTimeFilterOperations.Before:
                    // Before: the LessOrEqual bound is Value's midnight, converted to UTC, with no
                    // day added.
                    return new BinaryPredicate(FieldName, BinaryPredicateTypes.LessOrEqual, utcValue);
                
                case DateTimeFilterOperations.After:
                    // After: the bound is the next midnight; a Value of 10 March gives 11 March
                    // 00:00 local time, expressed in UTC.
                    return new BinaryPredicate(FieldName, BinaryPredicateTypes.ReversedLess, utcValue.AddDays(1));
                
                case DateTimeFilterOperations.For:
                    // For: a one-day window from Value's midnight to the following midnight.
                    return new AndAggregatedExpression(new BinaryPredicate(FieldName, BinaryPredicateTypes.ReversedLess, utcValue),
                                                       new BinaryPredicate(FieldName, BinaryPredicateTypes.LessOrEqual, utcValue.AddDays(1)));

                case DateTimeFilterOperations.IsInPeriod:
                    // IsInPeriod: To gets one day added, so From 1 March and To 3 March give a
                    // window up to 4 March 00:00 local time, in UTC.
                    return new AndAggregatedExpression(new BinaryPredicate(FieldName, BinaryPredicateTypes.ReversedLess, _currentTimeProvider.ConvertToUtc(From)), 
                                                       new BinaryPredicate(FieldName, BinaryPredicateTypes.LessOrEqual, _currentTimeProvider.ConvertToUtc(To).AddDays(1)));

                default:
                    // Any value outside the four handled operations, for example an out-of-range
                    // number loaded from settings, throws here.
                    throw new InvalidEnumValueException(Operations);
            }
        }

        protected override void SaveSettingsCore(IDateTimeFilterSettings settings)
        {
            settings.DateTimeFilterOperations = Operations;
            // All dates are stored regardless of operation, so a later load restores both the
            // single date and the period.
            settings.DateTimeFilterValue = Value;
            settings.From = From;
            settings.To = To;
        }

        protected override void LoadSettingsCore(IDateTimeFilterSettings settings)
        {
            // The setters raise notifications only for values that differ from the current ones.
            Operations = settings.DateTimeFilterOperations;
            Value = settings.DateTimeFilterValue;
            From = settings.From;
            To = settings.To;
        }

        private readonly ICurrentTimeProvider _currentTimeProvider;

        private DateTime _from;
        private DateTimeFilterOperations _operations;
        private DateTime _to;
        private DateTime _value;
    }
}
