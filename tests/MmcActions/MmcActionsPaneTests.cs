/*
 * Tests how an actions pane mirrors a view-model list of actions and separators into a host action
 * collection. It covers order, insertions and removals, enabling or hiding actions by their
 * command's CanExecute, swapping the list or the view, and routing command failures to an error
 * presenter. The field _canExecute is read by every Switchable command, so flipping it and raising
 * CanExecuteChanged drives all of them at once.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.MmcActions
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Enterprise.Ui.Mmc.Presentation.Commands;
	using Enterprise.Ui.Mmc.Presentation.MmcActions;
	using Microsoft.ManagementConsole;
	using Xunit;
	using HostAction = Microsoft.ManagementConsole.Action;

	public sealed class MmcActionsPaneTests
	{
		private bool _canExecute;

		/// <summary>
		/// ShowIfDisabled defaults to true. Passing false asks the pane to leave the action out
		/// while its command cannot execute.
		/// </summary>
		private static MmcAction Action(string name, CommandSkeleton command, bool showIfDisabled = true) =>
			new MmcAction { DisplayName = name, Command = command, ShowIfDisabled = showIfDisabled };

		/// <summary>
		/// Reads the mirrored view as names and writes "|" for any item that is not an extended
		/// item, which is how the tests recognize separators.
		/// </summary>
		private static IEnumerable<string> Names(ActionsPaneItemCollection view) =>
			view.Select(item => (item as ActionsPaneExtendedItem)?.DisplayName ?? "|");

		private CommandSkeleton Switchable() => new CommandSkeleton(() => { }, () => _canExecute);

		[Fact]
		public void ActionsAreMirroredInOrderAndTriggeringOneExecutesItsCommand()
		{
			object parameter = null;
			var view = new ActionsPaneItemCollection();
			// The Open command stores its parameter, so the test can see what triggering the
			// action passes.
			var pane = new MmcActionsPane { View = view, ViewModel = { Action("Open", new CommandSkeleton(p => parameter = p)), new MmcActionSeparator() } };
			pane.ViewModel.Insert(1, Action("Close", new CommandSkeleton(() => { })));
			pane.ViewModel.Add(Action("Help", new CommandSkeleton(() => { })));
			// After Close is inserted at 1 and Help is added, removing index 1 takes Close out
			// again, leaving Open, the separator and Help.
			pane.ViewModel.RemoveAt(1);

			Assert.Equal(new[] { "Open", "|", "Help" }, Names(view));
			SnapInHost.Trigger((HostAction)view[0]);
			// Triggering the host action is expected to pass that host action itself as the
			// command parameter.
			Assert.Same(view[0], parameter);
		}

		[Fact]
		public void ActionThatCannotExecuteIsDisabledOrLeftOutUntilItsCommandSaysItCan()
		{
			var command = Switchable();
			var view = new ActionsPaneItemCollection();
			// Three actions share one command that starts unable to execute. Two of them stay
			// visible but disabled, and the one with ShowIfDisabled false is left out.
			new MmcActionsPane { View = view, ViewModel = { Action("A", new CommandSkeleton(() => { })), Action("Shown", command), Action("Hidden", command, false), Action("C", command) } };

			Assert.Equal(new[] { "A", "Shown", "C" }, Names(view));
			Assert.False(((HostAction)view[1]).Enabled);

			_canExecute = true;
			// A single change notification enables both shown actions and puts the hidden one back
			// in its own place, between Shown and C.
			command.RaiseCanExecuteChanged();

			Assert.Equal(new[] { "A", "Shown", "Hidden", "C" }, Names(view));
			Assert.True(view.Cast<HostAction>().All(action => action.Enabled));
		}

		[Fact]
		public void ListShownAgainMirrorsEachChangeOnceAndOnlyWhileShown()
		{
			var command = Switchable();
			var list = new ObservableCollection<MmcActionsPaneItem> { Action("Remove", command, false), Action("Refresh", new CommandSkeleton(() => { })) };
			var view = new ActionsPaneItemCollection();
			var pane = new MmcActionsPane { View = view, ViewModel = list };

			// After the list is replaced with an empty one, changes from the old list's command
			// show nothing.
			pane.ViewModel = new ObservableCollection<MmcActionsPaneItem>();
			_canExecute = true;
			command.RaiseCanExecuteChanged();
			Assert.Empty(view);

			// Back on the old list, Remove is hidden because its command now cannot execute.
			pane.ViewModel = list;
			_canExecute = false;
			command.RaiseCanExecuteChanged();
			Assert.Equal(new[] { "Refresh" }, Names(view));

			// With no view set, the change is not mirrored until the view returns, and then both
			// actions show.
			pane.View = null;
			_canExecute = true;
			command.RaiseCanExecuteChanged();
			pane.View = view;
			Assert.Equal(new[] { "Remove", "Refresh" }, Names(view));

			// Clearing the list empties the view, and a later change from the removed action's
			// command adds nothing back.
			list.Clear();
			_canExecute = false;
			command.RaiseCanExecuteChanged();
			Assert.Empty(view);
		}

		[Fact]
		public void CommandThatThrowsGoesToTheActionsErrorPresenter()
		{
			var errors = new RecordingNotifier();
			var failure = new InvalidOperationException("server is gone");
			// An action built outside any pane, with its own error presenter.
			var action = new MmcAction { Command = new CommandSkeleton(() => throw failure), ErrorPresenter = errors };

			// The thrown exception is expected to reach the presenter as the same object instead
			// of escaping the trigger.
			SnapInHost.Trigger((HostAction)action.ToActionPaneItem());

			Assert.Same(failure, Assert.Single(errors.Errors));
		}
	}
}
