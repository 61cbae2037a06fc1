/*
 * Negates a boolean in both directions, for binding a property such as IsEnabled to a flag with
 * the opposite meaning.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	public sealed class BooleanToInvertedBooleanConverter: IValueConverter
	{
		#region Implementation of IValueConverter

		/// <summary>
		/// Converts a value. 
		/// </summary>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// Convert refuses any target type other than bool or bool? and throws
			// InvalidOperationException, so a binding to a non-boolean property fails as soon as
			// it converts.
			if (targetType != typeof(bool) && targetType != typeof(bool?))
			{
				throw new InvalidOperationException("The target must be a boolean");
			}

			// True becomes false and false becomes true; null is treated as false, as in ConvertBack.
			return !((bool?)value).GetValueOrDefault();
		}

		/// <summary>
		/// Converts a value. 
		/// </summary>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// ConvertBack checks no target type and treats null as false, so a null target value
			// becomes true.
			return !((bool?)value).GetValueOrDefault();
		}

		#endregion
	}
}
