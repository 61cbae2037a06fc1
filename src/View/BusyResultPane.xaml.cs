/*
 * WPF user control whose visible content is defined in its XAML.
 */
using System.Windows.Controls;

namespace Enterprise.Ui.Mmc.Presentation.View
{
    public sealed partial class BusyResultPane : UserControl
    {
        public BusyResultPane()
        {
            // Builds the control's elements from its XAML markup.
            InitializeComponent();
        }
    }
}
