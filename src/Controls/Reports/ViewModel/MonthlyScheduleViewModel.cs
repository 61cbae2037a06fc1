using System;
using Enterprise.Configuration.Subsets.Scheduling;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel
{
    /// <summary>
    /// View model of <see cref="IMonthlySchedule"/> subset.
    /// </summary>
    public sealed class MonthlyScheduleViewModel : ViewModelBase
    {
        private readonly IMonthlySchedule _schedule;
        /// <summary>
        /// Creates a new instance of <see cref="MonthlyScheduleViewModel"/>.
        /// </summary>
        /// <param name="schedule">Underlying <see cref="IMonthlySchedule"/> subset.</param>
        public MonthlyScheduleViewModel(IMonthlySchedule schedule)
        {
            _schedule = schedule;
            DayOfMonth = new SubsetRangedIntValueViewModel<IMonthlySchedule>(settings => settings.DayOfMonth);
            DayOfMonth.UpdatePropertySource(schedule);
        }

        /// <summary>
        /// View model of day of month on which the action is take place.
        /// <remarks>Property <see cref="SubsetRangedIntValueViewModel{T}.Underlying"/> returns
        /// subset <see cref="IMonthlySchedule.DayOfMonth"/>.</remarks>
        /// </summary>
        public SubsetRangedIntValueViewModel<IMonthlySchedule> DayOfMonth { get; set; }

        /// <summary>
        /// Time of day when the action takes place.
        /// </summary>
        public TimeSpan TimeOfDay
        {
            get { return _schedule.GetTimeOfDay(); }
            set { _schedule.SetTimeOfDay(value); }
        }
    }
}
