namespace Enterprise.Common.Aop
{
	using System;

	/// <summary>
	/// Marks a string parameter, property or return value that must be neither null nor empty.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue, AllowMultiple = false)]
	public sealed class NotEmptyAttribute : Attribute
	{
	}
}
