/*
 * Declares a view that exposes its current control as a WPF FrameworkElement.
 */
using System.Windows;

namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
	public interface ISwitchableView
	{
		FrameworkElement CurrentControl { get; }
	}
}
