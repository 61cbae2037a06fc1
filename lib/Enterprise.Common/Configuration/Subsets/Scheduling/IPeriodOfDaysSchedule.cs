namespace Enterprise.Configuration.Subsets.Scheduling
{
	using System;
	using Enterprise.Configuration.Validation;

	public interface IPeriodOfDaysSchedule
	{
		/// <summary>
		/// Number of days from one run to the next.
		/// </summary>
		[IntRangeValidator(1, 365)]
		int PeriodOfDaysScheduleLength { get; set; }

		TimeSpan GetTimeOfDay();

		void SetTimeOfDay(TimeSpan timeOfDay);
	}
}
