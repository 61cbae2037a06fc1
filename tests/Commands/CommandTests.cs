/*
 * Checks RelayCommand and CommandSkeleton: execution hands the parameter to the action, CanExecute
 * follows the predicate, and the skeleton's helpers act only while the predicate allows it.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Commands
{
	using System;
	using System.Collections.Generic;
	using Enterprise.Ui.Mmc.Presentation.Commands;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	public sealed class CommandTests
	{
		[Fact]
		public void CommandsExecuteTheirActionAndAnswerFromTheirPredicate()
		{
			var received = new List<object>();
			var relay = new RelayCommand("Add", received.Add, parameter => parameter is string);
			relay.Execute("server");
			Assert.True(relay.CanExecute("server"));
			Assert.False(relay.CanExecute(1));

			bool enabled = false;
			var skeleton = new CommandSkeleton(() => received.Add("skeleton"), () => enabled);
			var senders = new List<object>();
			skeleton.CanExecuteChanged += (sender, args) => senders.Add(sender);
			// While the predicate is false, SafeExecuteIfPossible quietly does nothing, whereas
			// ExecuteChecked throws.
			skeleton.SafeExecuteIfPossible();
			Assert.Throws<InvalidOperationException>(() => skeleton.ExecuteChecked());
			enabled = true;
			// Only this explicit raise fires CanExecuteChanged, with the skeleton as sender;
			// flipping enabled by itself fires nothing, hence the single sender.
			skeleton.RaiseCanExecuteChanged();
			skeleton.ExecuteChecked();
			skeleton.SafeExecuteIfPossible();
			// A null command is accepted and ignored.
			CommandExtensions.SafeExecuteIfPossible(null);

			Assert.Equal(new object[] { "server", "skeleton", "skeleton" }, received);
			Assert.Equal(new object[] { skeleton }, senders);
		}
	}
}
