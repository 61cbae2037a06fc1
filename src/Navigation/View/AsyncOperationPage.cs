using System.Windows.Controls;

namespace Enterprise.Ui.Mmc.Presentation.Navigation.View
{
    /// <summary>
    /// Provides a UI page which reports the progress of an asynchronous operation.
    /// </summary>
    /// <remarks>
    /// This object is initialized through serialization; therefore support for serialization cannot be removed.
    /// </remarks>
    public sealed partial class AsyncOperationPage : UserControl 
    {
        /// <summary>
        /// Empty constructor so that the object can be serialized.
        /// </summary>
        public AsyncOperationPage()
        {
            this.InitializeComponent();
        }
    }
}
