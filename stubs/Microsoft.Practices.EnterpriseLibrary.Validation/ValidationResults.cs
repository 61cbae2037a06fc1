// Stand-in for Enterprise Library's Validation Application Block, written from this project's calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// The results of a validation, one for each fault found; valid when it holds none.
	/// </summary>
	public class ValidationResults : IEnumerable<ValidationResult>
	{
		private readonly List<ValidationResult> _results = new List<ValidationResult>();

		public bool IsValid
		{
			get { return _results.Count == 0; }
		}

		public void AddResult(ValidationResult validationResult)
		{
			_results.Add(validationResult);
		}

		public IEnumerator<ValidationResult> GetEnumerator()
		{
			return _results.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
