/*
 * WPF user control whose content and layout come from XAML.
 */
using System.Windows.Controls;

namespace Enterprise.Ui.Mmc.Presentation.View
{
    public sealed partial class ContentGreyer : UserControl
    {
        public ContentGreyer()
        {
            // Without this call the XAML-defined content is never loaded.
            InitializeComponent();
        }
    }
}
