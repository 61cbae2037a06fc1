/*
 * Checks how MmcScopeNode builds a Windows Forms control for each view of a node and signals
 * readiness. The node runs under SnapInHost with the TestSnapIn fake.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.SnapIns
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Microsoft.ManagementConsole;
	using Xunit;

	/// <summary>
	/// Shares the snap-in host collection, so no other snap-in test runs alongside.
	/// </summary>
	[Collection(SnapInHostCollection.Name)]
	public sealed class MmcScopeNodeTests
	{
		[Fact]
		public void NodeMakesAControlForEachViewSignalsReadinessOnceAndDestroysItWithItsView()
		{
			using (var snapIn = TestSnapIn.Start())
			{
				var events = new List<string>();
				// For each call, the factory subscribes to the host's hiding and destroying events
				// and then returns a new Label.
				var node = new ControlNode(new RecordingNotifier(), snapIn.ShutdownLock, host =>
				{
					host.Hiding += () => events.Add("hiding");
					host.Destroying += () => events.Add("destroying");
					return new Label();
				});

				var view = SnapInHost.ShowView(snapIn, node);
				var otherView = SnapInHost.ShowView(snapIn, node);
				SnapInHost.HideView(view);
				SnapInHost.CloseView(view);

				Assert.IsType<Label>(view.Control);
				Assert.NotSame(view.Control, otherView.Control);
				// Two views are shown, but readiness is signalled only once.
				Assert.Equal(1, snapIn.ConsoleInitializedCount);
				// Hiding and closing the first view fires Hiding before Destroying, and disposes
				// only that view's control.
				Assert.Equal(new[] { "hiding", "destroying" }, events);
				Assert.True(view.Control.IsDisposed);
				Assert.False(otherView.Control.IsDisposed);
			}
		}

		[Fact]
		public void ControlThatCannotBeMadeIsPresentedAndAnEmptyControlShown()
		{
			using (var snapIn = TestSnapIn.Start())
			{
				var errors = new RecordingNotifier();
				var failure = new InvalidOperationException("no pane");

				var view = SnapInHost.ShowView(snapIn, new ControlNode(errors, snapIn.ShutdownLock, host => throw failure));

				Assert.Same(failure, Assert.Single(errors.Errors));
				// The control is exactly Control, not a subclass: on failure the node shows a
				// plain empty control, and readiness is still signalled.
				Assert.IsType<Control>(view.Control);
				Assert.Equal(1, snapIn.ConsoleInitializedCount);
			}
		}
	}
}
