/*
 * Declares a schedule model that exposes one sub-schedule per kind, the selected schedule kind,
 * the set of allowed kinds, and an event for changes of the kind.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.Schedule.Model {
    using System;

    using Enterprise.Configuration.Subsets.Scheduling;

    using Enterprise.Common.Localizing;

    public interface IScheduleModel {
        ScheduleTypes ScheduleType { get; set; }
        ScheduleTypes AllowedScheduleTypes { get; }

        IEveryDaySchedule EveryDaySchedule { get; }
        IWeeklySchedule WeeklySchedule { get; }
        IMonthlySchedule MonthlySchedule { get; }
        IDaysOfWeekSchedule DaysOfWeekSchedule { get; }
        IPeriodicalScheduleSubset PeriodicalSchedule { get; }

        event Action ScheduleTypeChanged;
    }

    /// <summary>
    /// Each member is a distinct power of two, so kinds combine bitwise into AllowedScheduleTypes;
    /// for example, Daily | Weekly is 4 + 16 = 20.
    /// </summary>
    [Flags]
    [EnumLocalizerType(typeof(ScheduleTypesLocalizer))]
    public enum ScheduleTypes {
        Manual = 1,
        Periodically = 2,
        Daily = 4,
        DaysOfWeek = 8,
        Weekly = 16,
        Monthly = 32
    }
}
