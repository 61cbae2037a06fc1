/*
 * Code-behind that only loads the view's XAML markup when it is constructed.
 */
using System.Windows.Controls;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    public sealed partial class YesNoDialogView : UserControl
    {
        public YesNoDialogView()
        {
            InitializeComponent();
        }
    }
}
