/*
 * Maps whether the bound value has text to a Visibility; both the hidden state and the direction
 * can be set from XAML. It works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	[ValueConversion(sourceType: typeof(object), targetType: typeof(Visibility))]
	public sealed class NullToVisibilityConverter: IValueConverter
	{
		public NullToVisibilityConverter()
		{
			// Collapsed is the default hidden state; setting InvisibleMode to Hidden keeps the
			// element's layout space.
			InvisibleMode = Visibility.Collapsed;
		}

		#region Properties
		public Visibility InvisibleMode { private get; set; }
		public bool IsInverted { private get; set; }
		#endregion

		#region IValueConverter Members

		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// Not inverted, null or empty text gives InvisibleMode and anything else gives
			// Visible; inverted swaps these, so "abc" gives InvisibleMode.
			return IsInverted && !string.IsNullOrEmpty(value != null ? value.ToString() : null)
				|| !IsInverted && string.IsNullOrEmpty(value != null ? value.ToString() : null)
				? InvisibleMode
				: Visibility.Visible;
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
