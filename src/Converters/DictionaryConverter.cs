/*
 * Maps bound values through a ResourceDictionary declared in XAML: forward by key lookup, backward
 * by finding the first entry whose value equals the target's value.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	[ValueConversion(typeof(object), typeof(object))]
	public sealed class DictionaryConverter: IValueConverter
	{
		public DictionaryConverter()
		{
			Values = new ResourceDictionary();
		}

		public ResourceDictionary Values { get; set; }

		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			return Values[value];
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// First throws InvalidOperationException when no entry holds the value; with duplicate
			// values, the key of the first enumerated entry wins.
			return Values.OfType<DictionaryEntry>().First(it => it.Value.Equals(value)).Key;
		}
	}
}
