/*
 * Turns a GDI+ icon into a WPF image source by reading the whole bitmap behind the icon's handle.
 */
namespace Enterprise.Ui.WpfResources
{
	using System.Drawing;
	using System.Windows;
	using System.Windows.Interop;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;

	public static class IconExtensions
	{
		public static ImageSource ToImageSource(this Icon icon)
		{
			return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
		}
	}
}
