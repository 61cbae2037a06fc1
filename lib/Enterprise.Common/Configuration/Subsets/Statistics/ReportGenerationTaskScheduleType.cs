namespace Enterprise.Configuration.Subsets.Statistics
{
	/// <summary>
	/// Which schedule of <see cref="IReportGenerationTaskScheduleSettings"/> is in force.
	/// </summary>
	public enum ReportGenerationTaskScheduleType
	{
		Weekly,
		PeriodOfDays,
		Monthly
	}
}
