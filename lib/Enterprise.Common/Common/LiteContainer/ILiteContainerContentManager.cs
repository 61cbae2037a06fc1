namespace Enterprise.Common.LiteContainer
{
	using System;

	/// <summary>
	/// Owns the objects that light containers create; disposing it ends them.
	/// </summary>
	public interface ILiteContainerContentManager : IDisposable
	{
		void Manage(object content);
	}
}
