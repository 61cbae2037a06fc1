namespace Enterprise.Configuration.Subsets
{
	using System.Collections.Generic;

	/// <summary>
	/// A subset that holds a list of entities.
	/// </summary>
	public interface IEntityListSettings<T>
	{
		IList<T> List { get; }
	}
}
