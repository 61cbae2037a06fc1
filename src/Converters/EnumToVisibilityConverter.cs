/*
 * Shows an element when the bound enum value matches the member named in the string parameter, and
 * returns NotPresentVisibility otherwise; a [Flags] enum is matched by a bit test. Unusable input
 * yields DependencyProperty.UnsetValue, so the binding falls back to its default.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	public sealed class EnumToVisibilityConverter: IValueConverter
	{
		public EnumToVisibilityConverter()
		{
			NotPresentVisibility = Visibility.Collapsed;
		}

		#region Properties
		public Visibility NotPresentVisibility { private get; set; }
		#endregion

		#region IValueConverter Members
		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			var strParam = parameter as string;

			var enumType = value?.GetType();

			if (strParam == null || value == null || !IsValidEnumValue(enumType, value))
			{
				return DependencyProperty.UnsetValue;
			}

			// The parameter is parsed against the bound value's own type, so an unknown member
			// name throws ArgumentException.
			var paramValue = Enum.Parse(enumType, strParam);

			return CheckForPresence(paramValue, value) ?
				Visibility.Visible : NotPresentVisibility;
		}

		private static bool CheckForPresence(object requiredValue, object inValue)
		{
			if (!IsFlaggedEnumeration(inValue.GetType()))
			{
				return inValue.Equals(requiredValue);
			}

			// For flags any shared bit counts: Read|Write (3) with parameter "Write" (2) gives 3 &
			// 2 = 2, so Visible. A member whose value is zero never matches.
			return (System.Convert.ToUInt64(inValue) & System.Convert.ToUInt64(requiredValue)) != 0;
		}

		private static bool IsFlaggedEnumeration(ICustomAttributeProvider type)
		{
			return type.IsDefined(typeof(FlagsAttribute), false);
		}

		private static bool IsValidEnumValue(Type valueType, object value)
		{
			// Combined flag values fail Enum.IsDefined, so their text is parsed back as a second
			// chance before the value is rejected.
			if (Enum.IsDefined(valueType, value))
			{
				return true;
			}

			try
			{
				Enum.Parse(valueType, value.ToString());

				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
