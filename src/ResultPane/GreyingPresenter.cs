/*
 * Presents a UI element by returning a new ContentGreyer whose DataContext is the original
 * element, instead of returning the element itself.
 */
using System.Windows;
using Enterprise.Ui.Mmc.Presentation.View;
using Enterprise.Ui.Mmc.Presentation.Presenters;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
	public sealed class GreyingPresenter : IUIElementPresenter
	{
		UIElement IUIElementPresenter.PresentUIElement(UIElement uiElement)
		{
			return new ContentGreyer { DataContext = uiElement };
		}
	}
}
