using System;
using System.Windows;
using System.Windows.Controls;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
    public abstract class ContentPresenter : IUIElementPresenter
    {
        public UIElement PresentUIElement(UIElement uiElement)
        {
            var contentControl = GetContentControl().GetNotNull(() => new ContractViolationException("GetContentControl() returned null."));
            contentControl.Content = uiElement;
            return contentControl;
        }

        protected abstract ContentControl GetContentControl();
    }

    /// <summary>
    /// Because <see cref="ContentControl"/> is a <see cref="System.Windows.Threading.DispatcherObject"/> it mustn't be created on the wrong thread.
    /// This class performs lazy creation of the <see cref="ContentControl"/> from the Delegate that it is supplied.
    /// </summary>
    public sealed class DelegatingContentPresenter : ContentPresenter
    {
        private readonly Func<ContentControl> _getContentControl;

        public DelegatingContentPresenter(Func<ContentControl> getContentControl)
        {
            _getContentControl = getContentControl;
        }

        protected override ContentControl GetContentControl()
        {
            return _getContentControl();
        }
    }
}
