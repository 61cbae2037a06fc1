namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Documents a requirement that is common knowledge and is not checked by a constraint.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class CommonKnowledgeAttribute : Attribute
	{
		public CommonKnowledgeAttribute(string knowledge)
		{
		}
	}
}
