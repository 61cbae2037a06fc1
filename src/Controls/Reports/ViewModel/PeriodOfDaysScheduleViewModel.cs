using System;
using Enterprise.Configuration.Subsets.Scheduling;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel
{
    /// <summary>
    /// View model of <see cref="IPeriodOfDaysSchedule"/> subset.
    /// </summary>
    public sealed class PeriodOfDaysScheduleViewModel : ViewModelBase
    {
        private readonly IPeriodOfDaysSchedule _schedule;

        /// <summary>
        /// Creates a new instance of <see cref="PeriodOfDaysScheduleViewModel"/>.
        /// </summary>
        /// <param name="schedule">Underlying <see cref="IPeriodOfDaysSchedule"/> subset.</param>
        public PeriodOfDaysScheduleViewModel(IPeriodOfDaysSchedule schedule)
        {
            _schedule = schedule;
            PeriodOfDaysScheduleLength = new SubsetRangedIntValueViewModel<IPeriodOfDaysSchedule>(settings => settings.PeriodOfDaysScheduleLength);
            PeriodOfDaysScheduleLength.UpdatePropertySource(schedule);
        }

        /// <summary>
        /// View model of period of days on which the action is take place.
        /// <remarks>Property <see cref="SubsetRangedIntValueViewModel{T}.Underlying"/> returns
        /// subset <see cref="IPeriodOfDaysSchedule.PeriodOfDaysScheduleLength"/>.</remarks>
        /// </summary>
        public SubsetRangedIntValueViewModel<IPeriodOfDaysSchedule> PeriodOfDaysScheduleLength { get; set; }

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
