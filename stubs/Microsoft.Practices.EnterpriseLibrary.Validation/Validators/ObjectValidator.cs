// Stand-in for Enterprise Library's Validation Application Block, written from this project's calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
	using System;

	/// <summary>
	/// A validator of objects of the target type; this project only names it as the finder of a result and never runs it.
	/// </summary>
	public class ObjectValidator : Validator
	{
		public ObjectValidator(Type targetType)
		{
		}
	}
}
