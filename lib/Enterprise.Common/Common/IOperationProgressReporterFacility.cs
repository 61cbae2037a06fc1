namespace Enterprise.Common
{
	/// <summary>
	/// Creates progress reporters and shows them while their operations run.
	/// </summary>
	public interface IOperationProgressReporterFacility
	{
		IOperationProgressReporter CreateProgressReporter(string operationTitle, OperationCancellationMode cancellationMode);

		/// <summary>
		/// Shows <paramref name="progressReporter" /> until its operation reports completion.
		/// </summary>
		void RunProgressReporter(IOperationProgressReporter progressReporter);
	}
}
