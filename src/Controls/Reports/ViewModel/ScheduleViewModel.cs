using Enterprise.Configuration.Subsets.Scheduling;
using Enterprise.Configuration.Subsets.Statistics;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel
{
    /// <summary>
    /// View model of <see cref="IReportGenerationTaskScheduleSettings"/> subset.
    /// </summary>
    public class ScheduleViewModel : ViewModelBase
    {
        private readonly IReportGenerationTaskScheduleSettings _scheduleSettings;

        /// <summary>
        /// Creates a new instance of <see cref="ScheduleViewModel"/>.
        /// </summary>
        /// <param name="scheduleSettings">Underlying <see cref="IReportGenerationTaskScheduleSettings"/> subset.</param>
        /// <param name="shouldShowServerTimeZoneInformationMessage">A flag indicating whether a message about server time zone selection should be shown or not.</param>
        /// <param name="shouldShowConsoleTimeZoneInformationMessage">A flag indicating whether a message about console time zone selection should be shown or not.</param>
        public ScheduleViewModel(IReportGenerationTaskScheduleSettings scheduleSettings, bool shouldShowServerTimeZoneInformationMessage = true,
            bool shouldShowConsoleTimeZoneInformationMessage = false)
        {
            _scheduleSettings = scheduleSettings;
            ShouldShowServerTimeZoneInformationMessage = shouldShowServerTimeZoneInformationMessage;
            ShouldShowConsoleTimeZoneInformationMessage = shouldShowConsoleTimeZoneInformationMessage;
            DaysOfWeekSchedule = new DaysOfWeekScheduleViewModel(scheduleSettings.WeeklySchedule, false);
            PeriodOfDaysSchedule = new PeriodOfDaysScheduleViewModel(scheduleSettings.PeriodOfDaysSchedule);
            MonthlySchedule = new MonthlyScheduleViewModel(scheduleSettings.MonthlySchedule);
        }

        /// <summary>
        /// View model of <see cref="IDaysOfWeekSchedule"/> subset.
        /// </summary>
        public DaysOfWeekScheduleViewModel DaysOfWeekSchedule { get; private set; }

        /// <summary>
        /// View model of <see cref="IPeriodOfDaysSchedule"/> subset.
        /// </summary>
        public PeriodOfDaysScheduleViewModel PeriodOfDaysSchedule { get; private set; }

        /// <summary>
        /// View model of <see cref="IMonthlySchedule"/> subset.
        /// </summary>
        public MonthlyScheduleViewModel MonthlySchedule { get; private set; }

        /// <summary>
        /// Returns or changes type of schedule.
        /// <remarks>Method triggers <see cref="ViewModelBase.OnPropertyChanged(string)"/> event on property value change (see property's return value).</remarks>
        /// </summary>
        public ReportGenerationTaskScheduleType ScheduleType
        {
            get { return _scheduleSettings.ScheduleType; }
            set
            {
                if (_scheduleSettings.ScheduleType == value)
                    return;
                _scheduleSettings.ScheduleType = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// Returns a flag indicating whether a informational message of server time zone should be displayed.
        /// </summary>
        public bool ShouldShowServerTimeZoneInformationMessage { get; private set; }

        /// <summary>
        /// Returns a flag indicating whether a informational message of console time zone should be displayed.
        /// </summary>
        public bool ShouldShowConsoleTimeZoneInformationMessage { get; private set; }
    }
}
