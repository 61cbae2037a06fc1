/*
 * Code-behind for the result pane host. It sets the element's Language from the current thread
 * culture, so WPF formatting in bindings follows that culture instead of the WPF default. It also
 * registers PresentedContent as a UIElement dependency property with no default value given.
 */
using System.Windows;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane.View
{
    /// <summary>
    /// Interaction logic for ResultPane.xaml
    /// </summary>
    public sealed partial class ResultPaneParent
    {
        public ResultPaneParent()
        {
            InitializeComponent();
            Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag);
        }

        public UIElement PresentedContent
        {
            get { return (UIElement)GetValue(PresentedContentProperty); }
            set { SetValue(PresentedContentProperty, value); }
        }

        public static readonly DependencyProperty PresentedContentProperty =
            DependencyProperty.Register("PresentedContent", typeof(UIElement), typeof(ResultPaneParent));
    }
}
