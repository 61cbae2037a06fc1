namespace Enterprise.Configuration
{
	/// <summary>
	/// Reads and writes configuration subsets.
	/// </summary>
	public interface IConfigurationManager
	{
		T Load<T>() where T : class;

		void Save<T>(T subset) where T : class;
	}
}
