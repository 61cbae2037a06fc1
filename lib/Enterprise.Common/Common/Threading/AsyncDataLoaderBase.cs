namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Loader that gets its data in the loading thread and applies it in the user interface thread.
	/// </summary>
	public abstract class AsyncDataLoaderBase : ILoader
	{
		private readonly IUiJobExecuter _uiJobExecuter;

		protected AsyncDataLoaderBase(IUiJobExecuter uiJobExecuter)
		{
			_uiJobExecuter = uiJobExecuter;
		}

		public void Load()
		{
			Action applyData = GetDataApplier();
			_uiJobExecuter.Add(applyData);
		}

		/// <summary>
		/// Gets the data and returns the action that applies it in the user interface thread.
		/// </summary>
		protected abstract Action GetDataApplier();
	}
}
