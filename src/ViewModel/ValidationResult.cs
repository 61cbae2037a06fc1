namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;
	using System.Linq;

	/// <summary>
	/// The error messages of a validation; valid when there is none.
	/// </summary>
	public sealed class ValidationResult
	{
		private readonly string[] _errors;

		public ValidationResult(string[] errors)
		{
			_errors = errors;
		}

		public bool IsValid
		{
			get { return _errors.Length == 0; }
		}

		/// <summary>
		/// The first message, or an empty string when there is none.
		/// </summary>
		public string FirstError
		{
			get { return _errors.FirstOrDefault() ?? string.Empty; }
		}

		/// <summary>
		/// All the messages, one a line.
		/// </summary>
		public string ErrorText
		{
			get { return string.Join(Environment.NewLine, _errors); }
		}
	}
}
