using System;
using Enterprise.Configuration.Subsets.Scheduling;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel
{
    /// <summary>
    /// View model of <see cref="IDaysOfWeekSchedule"/> subset.
    /// </summary>
    public class DaysOfWeekScheduleViewModel
    {
        private readonly IDaysOfWeekSchedule _settings;
        private readonly bool _allowMultipleDaysSelection;

        /// <summary>
        /// Creates a new instance of <see cref="DaysOfWeekScheduleViewModel"/>.
        /// </summary>
        /// <param name="settings">Underlying <see cref="IDaysOfWeekSchedule"/> subset.</param>
        /// <param name="allowMultipleDaysSelection">A flag indicating whether selection of multiple days is allowed.</param>
        public DaysOfWeekScheduleViewModel(IDaysOfWeekSchedule settings, bool allowMultipleDaysSelection = true)
        {
            _settings = settings;
            _allowMultipleDaysSelection = allowMultipleDaysSelection;
        }

        /// <summary>
        /// Returns a flag indicating whether <see cref="DayOfWeek.Monday"/> has been selected or not.
        /// </summary>
        public bool IsMonday
        {
            get { return HasDayOfWeek(DayOfWeek.Monday); }
            set { SetDayOfWeek(DayOfWeek.Monday, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether <see cref="DayOfWeek.Tuesday"/> has been selected or not.
        /// </summary>
        public bool IsTuesday
        {
            get { return HasDayOfWeek(DayOfWeek.Tuesday); }
            set { SetDayOfWeek(DayOfWeek.Tuesday, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether <see cref="DayOfWeek.Wednesday"/> has been selected or not.
        /// </summary>
        public bool IsWednesday
        {
            get { return HasDayOfWeek(DayOfWeek.Wednesday); }
            set { SetDayOfWeek(DayOfWeek.Wednesday, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether <see cref="DayOfWeek.Thursday"/> has been selected or not.
        /// </summary>
        public bool IsThursday
        {
            get { return HasDayOfWeek(DayOfWeek.Thursday); }
            set { SetDayOfWeek(DayOfWeek.Thursday, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether <see cref="DayOfWeek.Friday"/> has been selected or not.
        /// </summary>
        public bool IsFriday
        {
            get { return HasDayOfWeek(DayOfWeek.Friday); }
            set { SetDayOfWeek(DayOfWeek.Friday, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether <see cref="DayOfWeek.Saturday"/> has been selected or not.
        /// </summary>
        public bool IsSaturday
        {
            get { return HasDayOfWeek(DayOfWeek.Saturday); }
            set { SetDayOfWeek(DayOfWeek.Saturday, value); }
        }

        /// <summary>
        /// Returns a flag indicating whether <see cref="DayOfWeek.Sunday"/> has been selected or not.
        /// </summary>
        public bool IsSunday
        {
            get { return HasDayOfWeek(DayOfWeek.Sunday); }
            set { SetDayOfWeek(DayOfWeek.Sunday, value); }
        }

        /// <summary>
        /// Time of day when the action takes place.
        /// </summary>
        public TimeSpan TimeOfDay
        {
            get { return _settings.GetTimeOfDay(); }
            set { _settings.SetTimeOfDay(value); }
        }

        private void SetDayOfWeek(DayOfWeek dayOfWeek, bool value)
        {
            if (value)
            {
                if (HasDayOfWeek(dayOfWeek))
                    return;
                if (!_allowMultipleDaysSelection)
                    _settings.SpecifiedDaysOfWeek.Clear();
                _settings.SpecifiedDaysOfWeek.Add(dayOfWeek);
            }
            else
                _settings.SpecifiedDaysOfWeek.Remove(dayOfWeek);
        }

        private bool HasDayOfWeek(DayOfWeek dayOfWeek)
        {
            return _settings.SpecifiedDaysOfWeek.Contains(dayOfWeek);
        }
    }
}
