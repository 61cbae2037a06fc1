/*
 * Hides an element when the bound value is null or its text is empty or only whitespace, and shows
 * it otherwise; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	[ValueConversion(sourceType: typeof(object), targetType: typeof(bool))]
	public sealed class IsNullOrWhitespaceToCollapsedConverter: IValueConverter
	{
		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// Any non-null value is tested through ToString, so the number 0 gives "0" and stays
			// Visible, while "  " collapses.
			return value == null || StringExtensions.IsNullOrWhiteSpace(value.ToString())
				? Visibility.Collapsed
				: Visibility.Visible;
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
