/*
 * Returns true when the bound value is null or its text is empty, for binding to boolean
 * properties; it works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	[ValueConversion(sourceType: typeof(object), targetType: typeof(bool))]
	public sealed class IsNullOrEmptyConverter: IValueConverter
	{
		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// Whitespace does not count as empty here, so " " gives false.
			return value == null || string.IsNullOrEmpty(value.ToString());
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
