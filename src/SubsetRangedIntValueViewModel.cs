using Enterprise.Common;
using Enterprise.Common.Reflection;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;
using System.Linq.Expressions;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Прослойка между подчиненной ViewModel-ю и подсетью для конфигурационного целочисленного ограниченного числа.
    /// </summary>
    /// <typeparam name="T">Тип подсети.</typeparam>
    public class SubsetRangedIntValueViewModel<T> : RangedValueViewModel
        , ISubsetPropertyBasedModel<T>
        where T : class
    {
        private readonly SubsetPropertyWrapper<T, int> _propertyWrapper;

        public SubsetRangedIntValueViewModel(Expression<Func<T, int>> propertyExpression)
        {
            _propertyWrapper = new SubsetPropertyWrapper<T, int>(propertyExpression);

            InitializeLimits();
        }

        /// <summary>
        /// Значение свойства подсети.
        /// </summary>
        public override int ModelValue
        {
            get { return _propertyWrapper.Value; }
            set { _propertyWrapper.Value = value; }
        }

        /// <summary>
        /// Обновляет подсеть <paramref name="source"/>, содержащее такое же свойство.
        /// Приводит к <see cref="ViewModelBase.PropertyChanged"/>,
        /// если значение параметра отличается от текущего.
        /// </summary>
        /// <param name="source">Подсеть, содержащая свойство.</param>
        public virtual void UpdatePropertySource(T source)
        {
            UpdatePropertySource(source, _propertyWrapper, () => Value, () => Value);
        }

        /// <summary>
        /// Устанавливает целочисленное ограниченное значение.
        /// </summary>
        public int CoerceValue(int value)
        {
            return Math.Max(Minimum, Math.Min(Maximum, value));
        }

        #region Auxiliary methods

        /// <summary>
        /// Обновляет свойство подсети.
        /// </summary>
        /// <typeparam name="TValue">Тип свойства.</typeparam>
        /// <param name="source">Подсеть.</param>
        /// <param name="subsetPropertyWrapper">Обертка для свойства <paramref name="source"/>.</param>
        /// <param name="getValue">Получить тукущее значение.</param>
        /// <param name="propertyExpression">Свойство.</param>
        protected void UpdatePropertySource<TValue>(T source, SubsetPropertyWrapper<T, TValue> subsetPropertyWrapper, Func<TValue> getValue, Expression<Func<TValue>> propertyExpression)
            where TValue : struct
        {
            var propertyValueBeforeModification = GetValueIfAny(subsetPropertyWrapper, getValue);
            subsetPropertyWrapper.Subset = source;
            if (!propertyValueBeforeModification.Equals(GetValueIfAny(subsetPropertyWrapper, getValue)))
            {
                InvokePropertyChanged(propertyExpression);
            }
        }

        private static TValue? GetValueIfAny<TValue>(SubsetPropertyWrapper<T, TValue> subsetPropertyWrapper, Func<TValue> getValue)
            where TValue : struct
        {
            return subsetPropertyWrapper.Subset == null ? default(TValue?) : getValue();
        }

        private void InitializeLimits()
        {
            var atribute = _propertyWrapper.Property.GetCustomAttribute<IntRangeValidatorAttribute>();
            if (atribute == null) return;

            Minimum = atribute.LowerBound;
            Maximum = atribute.UpperBound;
        }

        #endregion
    }
}
