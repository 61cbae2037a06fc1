// Stand-in for Enterprise Library's Validation Application Block, written from this project's calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
	/// <summary>
	/// Base of the validators.
	/// </summary>
	public abstract class Validator
	{
	}
}
