namespace Enterprise.Configuration.BatchLoading
{
	/// <summary>
	/// An object that holds back its updates while a batch of settings is loaded into it.
	/// </summary>
	public interface IBatchLoadable
	{
		void OnStartBatchLoading();

		void OnBatchLoaded();
	}
}
