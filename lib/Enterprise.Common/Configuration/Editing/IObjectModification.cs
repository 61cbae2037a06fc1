namespace Enterprise.Configuration.Editing
{
	/// <summary>
	/// A modification begun by <see cref="IObjectModifier.BeginModify{T}"/>: changes made to
	/// <see cref="Object"/> reach the source on <see cref="Apply"/>.
	/// </summary>
	public interface IObjectModification<out T>
	{
		T Object { get; }

		void Apply();
	}
}
