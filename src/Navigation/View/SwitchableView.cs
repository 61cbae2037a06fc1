namespace Enterprise.Ui.Mmc.Presentation.Navigation.View
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Provides a wrapper around a system-defined panel (such as a list or tree).
    /// </summary>
    /// <remarks>
    /// This object is initialized through serialization; therefore support for serialization cannot be removed.
    /// </remarks>
    public sealed partial class SwitchableView : UserControl 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchableView"/> class.
        /// </summary>
        /// <remarks>
        /// This object is initialized through serialization; therefore support for serialization cannot be removed.
        /// </remarks>
        public SwitchableView()
        {
            this.InitializeComponent();
        }
    }
}
