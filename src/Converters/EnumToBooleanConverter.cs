/*
 * Binds an enum property to a boolean, as radio buttons do: Convert gives true when the value
 * equals the member named by the parameter, and ConvertBack turns true back into that member. All
 * XAML references share one static instance.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	public sealed class EnumToBooleanConverter: MarkupExtension, IValueConverter
	{
		#region Overrides of MarkupExtension

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return Instance;
		}

		#endregion

		#region IValueConverter Members

		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			var strParam = parameter as string;
			// Only defined members pass, so a combined flag value returns UnsetValue.
			if (strParam == null || value == null || !Enum.IsDefined(value.GetType(), value))
			{
				return DependencyProperty.UnsetValue;
			}

			var paramValue = Enum.Parse(value.GetType(), strParam);

			return paramValue.Equals(value);
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// False or null writes nothing back, so unchecking one option leaves the property to
			// the option that is being checked.
			if (!(value as bool?).GetValueOrDefault())
			{
				return DependencyProperty.UnsetValue;
			}

			var strParam = parameter as string;
			if (strParam != null)
			{
				return Enum.Parse(targetType, strParam);
			}

			return DependencyProperty.UnsetValue;
		}
		#endregion

		#region Fields

		private static readonly EnumToBooleanConverter Instance = new EnumToBooleanConverter();

		#endregion
	}
}
