/*
 * Checks the report settings view models against one fake that plays every settings and service
 * role at once. The schedule test writes through ScheduleViewModel and its sub-view models, then
 * reads the results back from the fake's fields. The sending test drives the e-mail warning, the
 * sending view model and the validator together. A single Configure call on the fake switches it
 * from unconfigured to configured and raises its change event.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Reports
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration.Subsets.Notifications;
	using Enterprise.Configuration.Subsets.Scheduling;
	using Enterprise.Configuration.Subsets.Statistics;
	using Enterprise.Configuration.Validation;
	using Enterprise.Ui.Mmc.Presentation.Controls.Reports.Model;
	using Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using Xunit;

	public sealed class ReportSettingsTests
	{
		/// <summary>
		/// Only ScheduleType is set on the outer view model. The day, period and monthly values go
		/// through its sub-view models, which all share the same fake.
		/// </summary>
		[Fact]
		public void ScheduleTypeAndItsDaysAreWrittenToTheSettings()
		{
			var settings = new Caller();
			var viewModel = new ScheduleViewModel(settings);
			var changes = 0;
			viewModel.PropertyChanged += (sender, args) => changes++;

			viewModel.ScheduleType = ReportGenerationTaskScheduleType.Monthly;
			viewModel.DaysOfWeekSchedule.IsMonday = true;
			viewModel.DaysOfWeekSchedule.IsFriday = true;
			viewModel.PeriodOfDaysSchedule.PeriodOfDaysScheduleLength.Value = 3;
			viewModel.MonthlySchedule.DayOfMonth.Value = 15;
			viewModel.MonthlySchedule.TimeOfDay = TimeSpan.FromHours(9);

			// Only the outer view model is counted here, and it raises one change in all. The
			// assertion expects edits made through the sub-view models to raise no PropertyChanged
			// on it.
			Assert.Equal(1, changes);
			Assert.Equal(ReportGenerationTaskScheduleType.Monthly, settings.ScheduleType);
			// Monday was set first, yet the settings are expected to end with Friday alone.
			Assert.Equal(new[] { DayOfWeek.Friday }, settings.SpecifiedDaysOfWeek);
			// Checks the period length and day of month that were written, and that the
			// day-of-month range tops out at 31.
			Assert.Equal(new[] { 3, 15, 31 }, new[] { settings.PeriodOfDaysScheduleLength, settings.DayOfMonth, viewModel.MonthlySchedule.DayOfMonth.Maximum });
			Assert.Equal(TimeSpan.FromHours(9), settings.GetTimeOfDay());
			// A new DaysOfWeekScheduleViewModel over the same settings is expected to report
			// Friday as set, even with Monday switched on.
			Assert.True(new DaysOfWeekScheduleViewModel(settings) { IsMonday = true }.IsFriday);
		}

		[Fact]
		public void SendingShowsAdministratorAddressesAndWarnsUntilMailIsConfiguredAndValidatesAdditionalAddresses()
		{
			var settings = new Caller();
			// ResourceProviderLoopback is used here and in the validator, so the expected texts
			// below are plain names rather than English sentences.
			var warning = new EmailConfigurationWarningViewModel("Mail is not configured:", settings, new ResourceProviderLoopback());
			var validator = new ScheduledReportSettingsValidator(new ResourceProviderLoopback(), settings);
			// The same fake fills both the settings and the provider parameters, so a Configure
			// call on it is seen by every object under test.
			var viewModel = new ReportSendingSettingsViewModel(settings, validator, warning, settings);
			var changes = 0;
			warning.PropertyChanged += (sender, args) => changes++;
			viewModel.PropertyChanged += (sender, args) => changes++;

			Assert.Equal(string.Empty, viewModel.AdministratorEmailAddresses);
			// Before Configure nothing is set. The warning lists the administrator-address text,
			// then the heading, then the SMTP and outbound-sender texts, joined with new lines.
			Assert.Equal(string.Join(Environment.NewLine, "EmptyAdministrationEmailAddresses", "Mail is not configured:", "EmptySmtpSettings", "OutboundMailSenderIsNotSet"),
				warning.WarningMessage);
			// Valid while additional addresses are switched off, even though none are given; the
			// fake's own Validate adds no results.
			Assert.True(validator.Validate(settings).IsValid);

			settings.Configure("admin@example.com");
			viewModel.SendToAdditionalEmailAddresses = true;

			// Three changes are counted across the warning and the view model together, caused by
			// the configuration event and the switched flag.
			Assert.Equal(3, changes);
			Assert.False(warning.IsWarning);
			// The administrator addresses now come from CorrectedAdministratorEmailAddresses and
			// are shown in parentheses.
			Assert.Equal("(admin@example.com)", viewModel.AdministratorEmailAddresses);
			// Sending to additional addresses with none given yields exactly one result; Single
			// would throw on zero or several.
			Assert.Equal("Reports_EmptyAdditionalEmailAddresses", validator.Validate(settings).Single().Message);
			// Writing the text box value is enough for the next validation to pass, so the value
			// reaches the settings at once.
			viewModel.AdditionalEmailAddresses.Value = "boss@example.com";
			Assert.True(validator.Validate(settings).IsValid);
		}

		/// <summary>
		/// Returns itself for each sub-schedule and for EmailSendingSettings, so every view model
		/// built here reads and writes one object.
		/// </summary>
		private sealed class Caller : IReportGenerationTaskScheduleSettings, IDaysOfWeekSchedule, IPeriodOfDaysSchedule, IMonthlySchedule,
			IReportGenerationTaskSettingsBase, IEmailSendingSettings, IEmailConfigurationProvider, ISubsetValidator
		{
			private TimeSpan _timeOfDay;
			/// <summary>
			/// Starts with an empty handler so Configure can raise the event with no subscribers.
			/// </summary>
			public event Action OnConfigurationChanged = () => { };
			public ReportGenerationTaskScheduleType ScheduleType { get; set; }
			public IDaysOfWeekSchedule WeeklySchedule => this;
			public IPeriodOfDaysSchedule PeriodOfDaysSchedule => this;
			public IMonthlySchedule MonthlySchedule => this;
			public ICollection<DayOfWeek> SpecifiedDaysOfWeek { get; } = new List<DayOfWeek>();
			public int PeriodOfDaysScheduleLength { get; set; }
			public int DayOfMonth { get; set; }
			public IEmailSendingSettings EmailSendingSettings => this;
			public bool SendToAdministrator { get; set; }
			public bool SendToAdditionalEmailAddresses { get; set; }
			public string AdditionalEmailAddresses { get; set; }
			/// <summary>
			/// One condition drives all three configuration checks. It is false until Configure
			/// passes addresses, then true for administrator addresses, mail server and outbound
			/// sender alike.
			/// </summary>
			public bool HasAdministratorAddressesSet => CorrectedAdministratorEmailAddresses != null;
			public bool IsMailServerConfigured => HasAdministratorAddressesSet;
			public bool IsOutboundMailSenderSet => HasAdministratorAddressesSet;
			public string CorrectedAdministratorEmailAddresses { get; private set; }
			public TimeSpan GetTimeOfDay() => _timeOfDay;
			public void SetTimeOfDay(TimeSpan timeOfDay) => _timeOfDay = timeOfDay;
			/// <summary>
			/// Always returns an empty ValidationResults, so as ISubsetValidator the fake never
			/// adds errors of its own.
			/// </summary>
			public ValidationResults Validate(object value) => new ValidationResults();

			/// <summary>
			/// Sets the addresses before raising OnConfigurationChanged, so handlers already see
			/// the new values.
			/// </summary>
			public void Configure(string administratorAddresses)
			{
				CorrectedAdministratorEmailAddresses = administratorAddresses;
				OnConfigurationChanged();
			}
		}
	}
}
