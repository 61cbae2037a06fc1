/*
 * Weekly schedule: a mutable collection of weekdays and a time of day, read and written through
 * methods.
 */
namespace Enterprise.Configuration.Subsets.Scheduling
{
	using System;
	using System.Collections.Generic;

	public interface IDaysOfWeekSchedule
	{
		ICollection<DayOfWeek> SpecifiedDaysOfWeek { get; }

		TimeSpan GetTimeOfDay();

		void SetTimeOfDay(TimeSpan timeOfDay);
	}
}
