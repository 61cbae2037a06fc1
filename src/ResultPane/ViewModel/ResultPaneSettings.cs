/*
 * Immutable display settings for a result pane, created only through the static factories. A pane
 * with a header shows save/cancel buttons unless told not to. A pane without a header never shows
 * those buttons.
 */
using System.Linq.Expressions;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel
{
    public sealed class ResultPaneSettings
    {
        private ResultPaneSettings()
        {
        }

        public string NodeName { get; private set; }
        public bool WithHeader { get; private set; }
        public bool WithSaveCancelButtons { get; private set; }

        public static ResultPaneSettings CreateWithHeader(string nodeName, bool withSaveCancelButtons = true)
        {
            return new ResultPaneSettings
                   {
                       NodeName = nodeName,
                       WithHeader = true,
                       WithSaveCancelButtons = withSaveCancelButtons
                   };
        }

        /// <summary>
        /// Same as CreateTopless; only the node name is optional here, defaulting to an empty
        /// string.
        /// </summary>
        public static ResultPaneSettings CreateHeaderless(string nodeName = "")
        {
            return CreateTopless(nodeName);
        }

        /// <summary>
        /// Sets both the header flag and the buttons flag to false, whatever the caller needs.
        /// </summary>
        public static ResultPaneSettings CreateTopless(string nodeName)
        {
            return new ResultPaneSettings
                   {
                       NodeName = nodeName,
                       WithHeader = false,
                       WithSaveCancelButtons = false
                   };
        }
    }
}
