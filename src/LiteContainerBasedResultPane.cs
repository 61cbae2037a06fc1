/*
 * Result pane that pairs a UI element with the container that produced it and delegates Refresh to
 * a supplied action.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Windows;
	using Enterprise.Common;
	using Enterprise.Common.LiteContainer;

	public sealed class LiteContainerBasedResultPane : IResultPane
	{
		private readonly ILiteContainer _container;
		private readonly Action _refresh;

		public LiteContainerBasedResultPane(ILiteContainer container, UIElement pane, Action refresh)
		{
			_container = container;
			Pane = pane;
			_refresh = refresh;
		}

		public UIElement Pane { get; private set; }

		public void Refresh()
		{
			_refresh.Invoke();
		}

		/// <summary>
		/// The pane is disposed first, and only if it is disposable, before the container.
		/// </summary>
		public void Dispose()
		{
			Pane.DisposeIfDisposable();
			_container.Dispose();
		}
	}
}
