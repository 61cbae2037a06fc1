namespace Enterprise.Configuration.Subsets.Logging
{
	using System.Collections.Generic;
	using Enterprise.Configuration.Validation;

	public interface ILoggerSettingsSubset2
	{
		[IntRangeValidator(1, 365)]
		int DaysToKeepLog { get; set; }

		/// <summary>
		/// Identifiers of the components that log everything.
		/// </summary>
		ICollection<string> MaximumLoggingEnabledComponents { get; }
	}
}
