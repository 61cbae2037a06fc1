namespace Enterprise.Common.Threading
{
	/// <summary>
	/// Loads its data when asked; may be called outside the user interface thread.
	/// </summary>
	public interface ILoader
	{
		void Load();
	}
}
