namespace Enterprise.Common.Aop
{
	using System;

	/// <summary>
	/// Marks a member whose parameters and result are not to be checked against their constraint attributes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DisableAllConstraintsAttribute : Attribute
	{
		/// <summary>
		/// Why the constraints are disabled.
		/// </summary>
		public string Reason { get; set; }
	}
}
