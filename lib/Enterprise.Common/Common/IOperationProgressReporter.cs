namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Shows the progress of one tracked operation to the user.
	/// </summary>
	public interface IOperationProgressReporter : IOperationTracker, IDisposable
	{
		int TotalWork { get; set; }

		/// <summary>
		/// Tells that the operation has finished.
		/// </summary>
		void ReportCompletion();
	}
}
