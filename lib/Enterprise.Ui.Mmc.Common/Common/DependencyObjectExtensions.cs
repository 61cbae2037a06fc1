/*
 * Typed GetValue that reads a dependency property and casts the result with (T), so a value of
 * another type throws InvalidCastException.
 */
namespace Enterprise.Ui.Mmc.Common
{
	using System.Windows;

	public static class DependencyObjectExtensions
	{
		public static T GetValue<T>(this DependencyObject dependencyObject, DependencyProperty property)
		{
			return (T)dependencyObject.GetValue(property);
		}
	}
}
