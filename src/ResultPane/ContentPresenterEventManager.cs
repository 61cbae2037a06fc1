/*
 * Relays content showing and hiding: publishers call OnContentShowing or OnContentHiding, which
 * raise matching events; both start as no-ops, so raising never fails.
 */
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
	public sealed class ContentPresenterEventManager : IContentPresenterEventPublisher, IContentPresenterEventSource
	{
        public void OnContentShowing()
        {
            ContentShowing();
        }

        public void OnContentHiding()
        {
            ContentHiding();
        }

        public event System.Action ContentShowing = Actions.DoNothing;
		public event System.Action ContentHiding = Actions.DoNothing;
	}
}
