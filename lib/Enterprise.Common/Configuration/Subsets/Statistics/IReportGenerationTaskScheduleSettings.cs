/*
 * Holds a weekly, a period-of-days and a monthly schedule side by side, with ScheduleType choosing
 * among them.
 */
namespace Enterprise.Configuration.Subsets.Statistics
{
	using Enterprise.Configuration.Subsets.Scheduling;

	public interface IReportGenerationTaskScheduleSettings
	{
		ReportGenerationTaskScheduleType ScheduleType { get; set; }

		IDaysOfWeekSchedule WeeklySchedule { get; }

		IPeriodOfDaysSchedule PeriodOfDaysSchedule { get; }

		IMonthlySchedule MonthlySchedule { get; }
	}
}
