/*
 * Monthly schedule: a day of month validated to 1 through 31, and a time of day.
 */
namespace Enterprise.Configuration.Subsets.Scheduling
{
	using System;
	using Enterprise.Configuration.Validation;

	public interface IMonthlySchedule
	{
		[IntRangeValidator(1, 31)]
		int DayOfMonth { get; set; }

		TimeSpan GetTimeOfDay();

		void SetTimeOfDay(TimeSpan timeOfDay);
	}
}
