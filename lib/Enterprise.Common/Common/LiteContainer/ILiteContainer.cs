namespace Enterprise.Common.LiteContainer
{
	using System;

	/// <summary>
	/// A light container of objects; disposing it ends the objects that it created.
	/// </summary>
	public interface ILiteContainer : IDisposable
	{
	}
}
