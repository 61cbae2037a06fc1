/*
 * Declares two parameterless events, ContentShowing and ContentHiding, for subscribers.
 */
namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
    using System;

    public interface IContentPresenterEventSource
    {
        event Action ContentShowing;
        event Action ContentHiding;
    }
}
