namespace Enterprise.Ui.Mmc.Presentation.Presenters {
    using System.Windows;

    /// <summary>
    /// Предоставляет возможность представить <see cref="UIElement"/>.
    /// </summary>
    public interface IUIElementPresenter {
        /// <summary>
        /// Представляет <see cref="UIElement"/>.
        /// </summary>
        /// <param name="uiElement">Ссылка на <see cref="UIElement"/>.</param>
        /// <returns>Ранее представленный <see cref="UIElement"/></returns>
        UIElement PresentUIElement(UIElement uiElement);
    }
}
