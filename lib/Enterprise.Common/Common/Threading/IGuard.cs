namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Runs actions so that no two guarded actions run at the same time.
	/// </summary>
	public interface IGuard
	{
		void ExecuteGuarded(Action action);
	}
}
