/*
 * Binds an enum-typed property of a holder object to a list of localized strings, so a view can
 * show and pick the value as text. A SubsetPropertyWrapper built from the property expression
 * reads and writes the value on the current holder, and the localizer converts in both directions.
 * Text written to CurrentValue is mapped back to an enum value and goes through SetValue, which
 * writes the holder and raises change notifications for both value properties.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Enterprise.Common;
using Enterprise.Common.Helpers.FlaggedEnum;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class EnumViewModel<THolder, TEnum> : ModelBasedViewModel<THolder>
        where THolder : class
        where TEnum : struct
    {
        private readonly SubsetPropertyWrapper<THolder, TEnum> _subsetPropertyWrapper;
        private readonly ITwoWayEnumValueLocalizer<TEnum> _localizer;
        /// <summary>
        /// Stays false until the first SetValue, so the first call always writes and notifies even
        /// when the value is unchanged.
        /// </summary>
        private bool _valueWasSet;
        public string[] Values { get; private set; }

        public EnumViewModel(Expression<Func<THolder, TEnum>> propertyExpression, ITwoWayEnumValueLocalizer<TEnum> localizer)
            : this(propertyExpression, localizer, Functions.GetTrue)
        { }
            
        public EnumViewModel(Expression<Func<THolder, TEnum>> propertyExpression, ITwoWayEnumValueLocalizer<TEnum> localizer, Func<TEnum, bool> elementFilter)
        {
            _subsetPropertyWrapper = new SubsetPropertyWrapper<THolder, TEnum>(propertyExpression);
            _localizer = localizer;

            // The struct constraint admits any value type, so a property of a non-enum type is
            // rejected here at construction.
            Guard.CheckTrue<ArgumentException>(
                _subsetPropertyWrapper.Property.PropertyType.IsEnum,
                () => new ArgumentException("Property must be of enum type")
            );
            
            // Computed once: the localized names of every enum value that passes elementFilter.
            Values = EnumExtensions.GetValues<TEnum>().Where(elementFilter).Select(value => _localizer.GetLocalizedString(value)).ToArray();
        }

        public TEnum EnumerationValue
        {
            get
            {
                return _subsetPropertyWrapper.Value;
            }
        }

        public string CurrentValue
        {
            get
            {
                return _localizer.GetLocalizedString(_subsetPropertyWrapper.Value);
            }

            set
            {
                AdvancedGuard.CheckValuesNotNull(new { value });

                var enumValue = _localizer.GetEnumValueFromLocalizedString(value);

                SetValue(enumValue);
            }
        }

        public void SetValue(TEnum enumValue)
        {
            if (_valueWasSet)
            {
                if (_subsetPropertyWrapper.Value.Equals(enumValue))
                {
                    return;
                }
            }

            _valueWasSet = true;

            _subsetPropertyWrapper.Value = enumValue;
            this.InvokePropertyChanged(() => CurrentValue);
            this.InvokePropertyChanged(() => EnumerationValue);
        }

        /// <summary>
        /// Points the wrapper at another holder object rather than setting Model, then calls
        /// OnModelChanged, which raises ModelChanged and OnPropertiesChanged.
        /// </summary>
        public void UpdatePropertySource(THolder source)
        {
            AdvancedGuard.CheckValuesNotNull(new { source });

            _subsetPropertyWrapper.Subset = source;
            OnModelChanged();
        }
    }
}
