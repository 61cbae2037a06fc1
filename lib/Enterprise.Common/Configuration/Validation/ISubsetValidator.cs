namespace Enterprise.Configuration.Validation
{
	using Microsoft.Practices.EnterpriseLibrary.Validation;

	/// <summary>
	/// Validates configuration subsets.
	/// </summary>
	public interface ISubsetValidator
	{
		ValidationResults Validate(object value);
	}
}
