namespace Enterprise.Configuration
{
	using System;
	using System.Linq;

	/// <summary>
	/// Acts as one persistence manager for several: it is modified when any of them is, valid when all of them
	/// are, and loads and saves them in the given order.
	/// </summary>
	public sealed class PersistenceManagerAggregator : IPersistenceManager
	{
		private readonly bool _saveOnlyModified;
		private readonly IPersistenceManager[] _managers;

		/// <param name="saveOnlyModified">When true, Save skips the managers that report no modification.</param>
		/// <param name="managers">The aggregated managers.</param>
		public PersistenceManagerAggregator(bool saveOnlyModified, params IPersistenceManager[] managers)
		{
			_saveOnlyModified = saveOnlyModified;
			_managers = managers;

			foreach (var manager in managers)
			{
				manager.Modified += () => Modified();
			}
		}

		public event Action Modified = delegate { };

		public bool IsModified
		{
			get { return _managers.Any(manager => manager.IsModified); }
		}

		public void Load()
		{
			foreach (var manager in _managers)
			{
				manager.Load();
			}
		}

		public void Save()
		{
			foreach (var manager in _managers.Where(manager => !_saveOnlyModified || manager.IsModified))
			{
				manager.Save();
			}
		}

		public bool Validate()
		{
			return _managers.All(manager => manager.Validate());
		}
	}
}
