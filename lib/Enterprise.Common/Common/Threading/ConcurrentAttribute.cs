namespace Enterprise.Common.Threading
{
	using System;

	/// <summary>
	/// Marks a type whose members may be called from several threads at once.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false)]
	public sealed class ConcurrentAttribute : Attribute
	{
	}
}
