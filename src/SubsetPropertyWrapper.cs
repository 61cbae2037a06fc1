using System;
using System.Linq.Expressions;
using System.Reflection;

using Enterprise.Common;
using Enterprise.Common.Helpers;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Обертка для свойства, пришедшего из подсети.
    /// </summary>
    /// <remarks>
    /// Класс является оберткой для чтения метаинформации и извлечения значения свойства подсети.
    /// Свойство подсети может быть задано, только при создании класса.
    /// Значения свойств подсети устанавливаются/читаются.
    /// </remarks>
    /// <typeparam name="TSubset">Тип подсети.</typeparam>
    /// <typeparam name="TProperty">Тип свойства подсети.</typeparam>
    public sealed class SubsetPropertyWrapper<TSubset, TProperty>
        where TSubset: class
    {
        /// <param name="propertyExpression">Выражение для обращения к свойству.</param>
        public SubsetPropertyWrapper(Expression<Func<TSubset, TProperty>> propertyExpression)
        {
            Property = PropertyInfoExtractor<TSubset>.GetInfo(propertyExpression);
        }

        /// <summary>
        /// Подсеть.
        /// </summary>
    	public TSubset Subset { [NullIsOk] get; [NullIsOk] set; }

        /// <summary>
        /// Значение свойства.
        /// </summary>
        public TProperty Value
        {
            get
            {
                TSubset propertySource = GuardedGetPropertySource();
                return (TProperty) Property.GetValue(propertySource);
            }
            set
            {
                TSubset propertySource = GuardedGetPropertySource();
                Property.SetValue(propertySource, value);
            }
        }

        /// <summary>
        /// Метаинформация свойства.
        /// </summary>
        public PropertyInfo Property { get; }

        private TSubset GuardedGetPropertySource()
        {
            return AdvancedGuard.GetNotNullProperty(() => Subset);
        }
    }
}
