namespace Enterprise.Configuration.Persistence
{
	using System;

	/// <summary>
	/// Knows the classes that implement the configuration subset interfaces.
	/// </summary>
	public interface ISubsetTypeManager
	{
		T CreateObject<T>() where T : class;

		Type GetImplementationType(Type subsetType);
	}
}
