namespace Enterprise.Configuration.Persistence.EventHandlers
{
	using System;

	/// <summary>
	/// Tells its subscribers when the persisted data starts to load.
	/// </summary>
	public sealed class PersistenceEvents
	{
		public event Action Loading = delegate { };

		public void RaiseLoading()
		{
			Loading();
		}
	}
}
