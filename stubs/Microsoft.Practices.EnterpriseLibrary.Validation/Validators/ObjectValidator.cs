// Stand-in for Enterprise Library's Validation Application Block, written from this project's calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
	using System;

	/// <summary>
	/// Validates objects as objects of <see cref="TargetType"/>.
	/// </summary>
	public class ObjectValidator : Validator
	{
		public ObjectValidator(Type targetType)
		{
			TargetType = targetType;
		}

		public Type TargetType { get; }
	}
}
