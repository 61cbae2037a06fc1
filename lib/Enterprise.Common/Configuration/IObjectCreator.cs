namespace Enterprise.Configuration
{
	/// <summary>
	/// Creates configuration subsets.
	/// </summary>
	public interface IObjectCreator
	{
		T CreateObjectWithDefaultValues<T>() where T : class;
	}
}
