// Stand-in for Enterprise Library's Validation Application Block, written from this project's calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
	/// <summary>
	/// A fault found by a validator.
	/// </summary>
	public class ValidationResult
	{
		/// <param name="message">Describes the fault.</param>
		/// <param name="target">The object validated.</param>
		/// <param name="key">Name of the faulty member, when there is one.</param>
		/// <param name="tag">A tag that the validator was given.</param>
		/// <param name="validator">The validator that found the fault.</param>
		public ValidationResult(string message, object target, string key, string tag, Validator validator)
		{
			Message = message;
			Key = key;
		}

		public string Message { get; }

		public string Key { get; }
	}
}
