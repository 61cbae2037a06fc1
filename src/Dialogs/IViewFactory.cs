/*
 * Declares a factory that produces a WPF FrameworkElement for use as a view.
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    using System.Windows;

    public interface IViewFactory
    {
        FrameworkElement CreateView();
    }
}
