/*
 * Turns a System.Drawing icon into a WPF ImageSource for binding, in one direction only; used as a
 * markup extension, every XAML usage receives the same shared instance.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Enterprise.Common;
using Enterprise.Ui.WpfResources;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	[ValueConversion(sourceType: typeof(Icon), targetType: typeof(ImageSource))]
	public sealed class IconToImageSourceConverter: MarkupExtension, IValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return Instance;
		}

		public object Convert([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			// Null passes through as null; any non-null value that is not an Icon throws
			// InvalidCastException at the cast.
			return value == null ? null : ((Icon)value).ToImageSource();
		}

		public object ConvertBack([NullIsOk] object value, Type targetType, [NullIsOk] object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#region Fields

		private static readonly IconToImageSourceConverter Instance = new IconToImageSourceConverter();

		#endregion
	}
}
