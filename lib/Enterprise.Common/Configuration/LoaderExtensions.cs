namespace Enterprise.Configuration
{
	using System;
	using Enterprise.Common.Threading;

	public static class LoaderExtensions
	{
		/// <summary>
		/// Makes a persistence manager of a loader: it loads through the loader, is never modified, is always
		/// valid and has nothing to save.
		/// </summary>
		public static IPersistenceManager ConvertToLoadOnlyPersistenceManager(this ILoader loader)
		{
			return new LoadOnlyPersistenceManager(loader);
		}

		private sealed class LoadOnlyPersistenceManager : IPersistenceManager
		{
			private readonly ILoader _loader;

			public LoadOnlyPersistenceManager(ILoader loader)
			{
				_loader = loader;
			}

			public event Action Modified
			{
				add { }
				remove { }
			}

			public bool IsModified
			{
				get { return false; }
			}

			public void Load()
			{
				_loader.Load();
			}

			public void Save()
			{
			}

			public bool Validate()
			{
				return true;
			}
		}
	}
}
