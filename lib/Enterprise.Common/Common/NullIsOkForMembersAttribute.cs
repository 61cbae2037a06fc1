namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Marks a type all of whose members may take and return null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false)]
	public sealed class NullIsOkForMembersAttribute : Attribute
	{
	}
}
