/*
 * ContentControl with a string Header dependency property. The static constructor overrides
 * DefaultStyleKey, so WPF looks up the theme style keyed by this type rather than
 * ContentControl's.
 */
namespace Enterprise.Ui.Mmc.Presentation.View
{
	using System.Windows;
	using System.Windows.Controls;

	public sealed class ContentWithHeader : ContentControl
	{
		public static readonly DependencyProperty HeaderProperty =
			DependencyProperty.Register("Header", typeof(string), typeof(ContentWithHeader));

		static ContentWithHeader()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
				typeof(ContentWithHeader),
				new FrameworkPropertyMetadata(typeof(ContentWithHeader)));
		}

		public string Header
		{
			get { return (string)GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}
	}
}
