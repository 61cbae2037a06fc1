/*
 * Exposes save, revert and load of an IPersistenceManager as commands. Save and revert are enabled
 * only while the manager reports modifications. The manager's Modified event and each completed
 * save or load trigger a refresh of that enabled state, and the refresh after save or load is
 * queued through the UI job executer.
 */
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.Persistence
{
	/// <summary>
	/// Defines commands that initiate operations on <see cref="IPersistenceManager"/>.
	/// </summary>
	public sealed class PersistenceManagerCommands
	{
		public PersistenceManagerCommands(IPersistenceManager persistenceManager, IUiJobExecuter uiJobExecuter)
		{
			_persistenceManager = persistenceManager;
			_uiJobExecuter = uiJobExecuter;

			_saveCommand = new CommandSkeleton(DoSave, CanSave);
			// Revert runs the same DoLoad as the load command; only its enabling condition
			// differs.
			_revertCommand = new CommandSkeleton(DoLoad, () => persistenceManager.IsModified);
            _loadCommand = new CommandSkeleton(DoLoad);

			// Every modification re-evaluates save and revert.
			persistenceManager.Modified += Weak.Action(CanExecuteChanged);
		}

		public ICommand SaveCommand
		{
			// ReSharper disable once PossibleNullReferenceException
			get { return _saveCommand; }
		}
		public ICommand RevertCommand
		{
			// ReSharper disable PossibleNullReferenceException
			get { return _revertCommand; }
			// ReSharper restore PossibleNullReferenceException
		}
        public ICommand LoadCommand
        {
            get { return _loadCommand; }
        }

		public void CanExecuteChanged()
		{
			// ReSharper disable PossibleNullReferenceException
			_saveCommand.RaiseCanExecuteChanged();
			// The load command is not refreshed here, because its enablement does not depend on
			// IsModified.
			_revertCommand.RaiseCanExecuteChanged();
			// ReSharper restore PossibleNullReferenceException
		}

		#region Private

		private readonly IPersistenceManager _persistenceManager;
		private readonly IUiJobExecuter _uiJobExecuter;
		private readonly IRaisableCommand _saveCommand;
		private readonly IRaisableCommand _revertCommand;
		private readonly IRaisableCommand _loadCommand;

		private bool CanSave()
		{
			return _persistenceManager.IsModified;
		}

		private void DoSave()
		{
			// Rechecks at execution time because Execute can be called without CanExecute; invalid
			// data returns silently without saving.
			if (!_persistenceManager.IsModified) return;
			if (!_persistenceManager.Validate()) return;
			_persistenceManager.Save();
			// After saving, IsModified may have changed, so save and revert must re-query their
			// state.
			_uiJobExecuter.Add(CanExecuteChanged);
		}

		private void DoLoad()
		{
			_persistenceManager.Load();
			_uiJobExecuter.Add(CanExecuteChanged);
		}

		#endregion
	}
}
