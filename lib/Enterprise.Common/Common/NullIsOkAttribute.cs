namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Marks a parameter, return value, property or accessor that may be null.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class NullIsOkAttribute : Attribute
	{
	}
}
