/*
 * Tests the save, revert and load commands over a persistence manager, and a binder that saves on
 * every modification. The manager double records each call, clears IsModified on load and save,
 * and raises Modified when changed, and the commands follow that state to decide when they can
 * run.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Persistence
{
	using System;
	using System.Collections.Generic;
	using Enterprise.Configuration;
	using Enterprise.Ui.Mmc.Presentation.Persistence;
	using Xunit;

	public sealed class PersistenceManagerCommandsTests
	{
		private sealed class PersistenceManager : IPersistenceManager
		{
			public readonly List<string> Calls = new List<string>();

			/// <summary>
			/// Starts with an empty handler, so raising the event needs no null check.
			/// </summary>
			public event Action Modified = () => { };

			public bool IsModified { get; private set; }

			/// <summary>
			/// Validate returns this value, which lets the test refuse one save.
			/// </summary>
			public bool IsValid = true;

			public void Modify()
			{
				IsModified = true;
				Modified();
			}

			public void Load() => Record("Load");

			public void Save() => Record("Save");

			public bool Validate()
			{
				Calls.Add("Validate");
				return IsValid;
			}

			private void Record(string call)
			{
				Calls.Add(call);
				IsModified = false;
			}
		}

		[Fact]
		public void SaveAndRevertFollowTheManagersModificationsAndSaveOnlyValidData()
		{
			var manager = new PersistenceManager();
			var ui = new InlineExecuter();
			var commands = new PersistenceManagerCommands(manager, ui);
			var changed = new List<string>();
			commands.SaveCommand.CanExecuteChanged += (sender, args) => changed.Add("save");
			commands.RevertCommand.CanExecuteChanged += (sender, args) => changed.Add("revert");
			// Nothing is modified yet, so neither save nor revert can run.
			Assert.False(commands.SaveCommand.CanExecute(null));
			Assert.False(commands.RevertCommand.CanExecute(null));

			manager.Modify();
			Assert.True(commands.SaveCommand.CanExecute(null));
			Assert.True(commands.RevertCommand.CanExecute(null));
			manager.IsValid = false;
			// An invalid manager makes Save stop after Validate. The second attempt validates,
			// saves and clears the modified flag.
			commands.SaveCommand.Execute(null);
			manager.IsValid = true;
			commands.SaveCommand.Execute(null);
			Assert.False(commands.SaveCommand.CanExecute(null));
			manager.Modify();
			// Revert is recorded as Load, and the explicit Load adds a second one, giving the
			// expected call list.
			commands.RevertCommand.Execute(null);
			commands.LoadCommand.Execute(null);

			Assert.Equal(new[] { "Validate", "Validate", "Save", "Load", "Load" }, manager.Calls);
			// This sequence is expected to raise CanExecuteChanged ten times across the two
			// commands and to run three jobs on the UI executer.
			Assert.Equal(10, changed.Count);
			Assert.Equal(3, ui.JobCount);
			Assert.False(commands.RevertCommand.CanExecute(null));
		}

		[Fact]
		public void BinderSavesOnEveryModification()
		{
			var manager = new PersistenceManager();
			var binder = new SaveOnModifyBinder(manager);

			manager.Modify();
			manager.Modify();

			Assert.Equal(new[] { "Save", "Save" }, manager.Calls);
			// Keeps the binder reachable through both modifications.
			GC.KeepAlive(binder);
		}
	}
}
