/*
 * Returns true when the bound value converts to a 64-bit integer equal to zero; in XAML it works
 * as a markup extension that reuses one instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	[ValueConversion(typeof(object), typeof(object))]
	public sealed class IsZeroConverter: MarkupExtension, IValueConverter
	{
		private static IsZeroConverter _instance;

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// The instance is created on first use and reused by every later XAML reference.
			return _instance ?? (_instance = new IsZeroConverter());
		}

		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// System.Convert uses the binding culture, so the string "0" and the double 0.4, which
			// rounds to 0, both give true.
			return System.Convert.ToInt64(value, culture) == 0;
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
