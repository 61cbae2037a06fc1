namespace Enterprise.Ui.Mmc.Presentation.ResultPane.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Implements the standard page header.
    /// </summary>
    public sealed partial class Header : UserControl 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Header"/> class.
        /// </summary>
        /// <remarks>
        /// This object is initialized through serialization; therefore support for serialization cannot be removed.
        /// </remarks>
        public Header()
        {
            this.InitializeComponent();
        }
    }
}
