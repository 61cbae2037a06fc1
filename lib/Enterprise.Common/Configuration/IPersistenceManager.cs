namespace Enterprise.Configuration
{
	using System;

	/// <summary>
	/// Loads, validates and saves a part of the configuration, and tells when that part has been changed.
	/// </summary>
	public interface IPersistenceManager
	{
		event Action Modified;

		bool IsModified { get; }

		void Load();

		void Save();

		bool Validate();
	}
}
