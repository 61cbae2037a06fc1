using System;
using System.Linq.Expressions;

using Enterprise.Common;

using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Прослойка между подчиненной ViewModel-ю и подсетью для конфигурационного строкового ограниченного числа.
    /// </summary>
    /// <typeparam name="T">Тип подсети.</typeparam>
    public sealed class SubsetStringItemViewModel<T>: ModelBasedViewModel<T>, ISubsetPropertyBasedModel<T>
        where T: class
    {
        /// <param name="propertyExpression">Выражение для обращения к свойству в подсети.</param>
        /// <param name="validator">Валидатор для проверки значения свойства.</param>
        public SubsetStringItemViewModel(Expression<Func<T, string>> propertyExpression, ISubsetValidator validator)
        {
            Guard.CheckNotNull(propertyExpression, "propertyExpression");

            _validator = validator.GetNotNull("validator");
            _subsetPropertyWrapper = new SubsetPropertyWrapper<T, string>(propertyExpression);

            AddValidatedProperty(() => Value, ValidateValue);
        }


        /// <inheritdoc />
    	public event Action ValueChanged = Actions.DoNothing;

        /// <summary>
        /// Значение свойства подсети.
        /// </summary>
        public string Value
        {
            get
            {
                return _subsetPropertyWrapper.Value;
            }
            set
            {
                _subsetPropertyWrapper.Value = value;
                ValueChanged();
                InvokePropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Признак успешности проверки.
        /// </summary>
        public bool IsValid
        {
            get { return _isInitialized && IsValidationSucceeded; }
        }

        /// <summary>
        /// Обновляет подсеть, содержащее такое же свойство.
        /// Приводит к <see cref="ViewModelBase.PropertyChanged"/>,
        /// если значение параметра отличается от текущего.
        /// </summary>
        /// <param name="source">Подсеть, содержащая свойство.</param>
        public void UpdatePropertySource(T source)
        {
            _subsetPropertyWrapper.Subset = source.GetNotNull("source");
            _isInitialized = true;
            ValueChanged();
            InvokePropertyChanged(() => Value);
        }

        /// <summary>
        /// Проверяет значение свойства подсети.
        /// </summary>
        /// <returns>
        /// Сообщение об ошибке, если такое имеется.
        /// В случае успешного прохождения проверки возвращает пустую строку.
        /// </returns>
        public string ValidateValue()
        {
            if (_isInitialized && !_validator.Validate(_subsetPropertyWrapper.Subset).IsValid)
                return _subsetPropertyWrapper.GetErrorString(_validator);

            return ValidationSucceeded;
        }

        /// <summary>
        /// Сбрасывает состояние валидатора, инициируя повторную проверку значения.
        /// </summary>
        public void Revalidate()
        {
            InvokePropertyChanged(() => Value);
        }

        #region Private properties
        private bool _isInitialized;

        private readonly ISubsetValidator _validator;

        private readonly SubsetPropertyWrapper<T, string> _subsetPropertyWrapper;

        #endregion
    }
}
