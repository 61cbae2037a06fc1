using Enterprise.Common;
using Enterprise.Configuration.Validation;
using System;
using System.Linq;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Предоставляет расширения <see cref="SubsetPropertyWrapper{TSubset,TProperty}"/> для целей валидации.
    /// </summary>
    internal static class SubsetPropertyWrapperExtensions
    {
        /// <summary>
        /// Проверяет <paramref name="propertyWrapper"/> с помощью <paramref name="validator"/>.
        /// </summary>
        /// <typeparam name="TSubset">Тип-подсеть.</typeparam>
        /// <typeparam name="TProperty">Тип свойства подсети.</typeparam>
        /// <param name="propertyWrapper">Проверяемое свойство.</param>
        /// <param name="validator">Используемый валидатор.</param>
        /// <returns>Строка с сообщением, возвращенным валидатором. Если проверка прошла успешно, то пустая строка. </returns>
        public static string GetErrorString<TSubset, TProperty>(this SubsetPropertyWrapper<TSubset, TProperty> propertyWrapper, ISubsetValidator validator)
            where TSubset : class
        {
            var errors = validator.Validate(propertyWrapper.Subset.GetNotNull(
                () => new InvalidOperationException("property source not set")));

            var propertyNameErrors = errors.FirstOrDefault(result => result.Key == propertyWrapper.Property.Name);
            return propertyNameErrors == null ? string.Empty : propertyNameErrors.Message;
        }
    }
}
