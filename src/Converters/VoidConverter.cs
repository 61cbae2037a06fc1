/*
 * Returns the value unchanged in both directions; as a markup extension it gives every XAML usage
 * the same instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	[ValueConversion(typeof(object), typeof(object))]
	public sealed class VoidConverter: MarkupExtension, IValueConverter
	{
		private static VoidConverter _instance;

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// The instance is created on first use and reused by every later XAML reference.
			return _instance ?? (_instance = new VoidConverter());
		}

		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			return value;
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
