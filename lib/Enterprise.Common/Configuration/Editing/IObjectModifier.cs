namespace Enterprise.Configuration.Editing
{
	/// <summary>
	/// Modifies configuration objects through copies that are written back only when applied.
	/// </summary>
	public interface IObjectModifier
	{
		IObjectModification<T> BeginModify<T>(object source) where T : class;
	}
}
