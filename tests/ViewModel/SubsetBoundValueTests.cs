/*
 * Checks view models bound to one property of a configuration subset: a ranged integer whose
 * limits come from the property, a validated string, and an enum offered through localized names.
 * Each takes its subset through UpdatePropertySource, writes changes back into whichever source is
 * current, and raises PropertyChanged only when the shown value actually changes.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration.Subsets.Logging;
	using Enterprise.Configuration.Subsets.Notifications;
	using Enterprise.Configuration.Validation;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using ValidationResult = Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult;
	using Xunit;

	public sealed class SubsetBoundValueTests
	{
		/// <summary>The caller's subsets, in one class.</summary>
		public sealed class Settings : ILoggerSettingsSubset2, IEmailSendingSettings
		{
			public int DaysToKeepLog { get; set; }

			public ICollection<string> MaximumLoggingEnabledComponents { get; }

			public bool SendToAdministrator { get; set; }

			public bool SendToAdditionalEmailAddresses { get; set; }

			public string AdditionalEmailAddresses { get; set; }

			public DayOfWeek Day { get; set; }
		}

		/// <summary>The caller's validator: an address needs an '@'; another property always fails.</summary>
		private sealed class SettingsValidator : ISubsetValidator
		{
			/// <summary>
			/// Always reports an error on SendToAdministrator and adds one on
			/// AdditionalEmailAddresses only when it lacks an '@', so a test can see that a bound
			/// view model shows only its own property's error.
			/// </summary>
			public ValidationResults Validate(object value)
			{
				var results = new ValidationResults();
				results.AddResult(new ValidationResult("Administrator is unknown", value, "SendToAdministrator", null, null));
				if (!((Settings)value).AdditionalEmailAddresses.Contains("@"))
				{
					results.AddResult(new ValidationResult("Address lacks @", value, "AdditionalEmailAddresses", null, null));
				}

				return results;
			}
		}

		[Fact]
		public void RangedValueTakesLimitsFromAttributeAndRaisesOnlyWhenValueChanges()
		{
			var viewModel = new SubsetRangedIntValueViewModel<ILoggerSettingsSubset2>(subset => subset.DaysToKeepLog);
			var changes = ValidationAndNotificationTests.RecordChanges(viewModel);
			var settings = new Settings { DaysToKeepLog = 30 };

			viewModel.UpdatePropertySource(settings);
			// The first source moves the value from its default to 30 and raises once; the second
			// source and the assignment keep 30 and raise nothing.
			viewModel.UpdatePropertySource(new Settings { DaysToKeepLog = 30 });
			viewModel.Value = 30;
			Assert.Equal(new[] { "Value" }, changes);

			viewModel.UpdatePropertySource(settings);
			// Assigning 365, the coerced form of 400, writes into settings, the current source
			// again, and raises; loading 7 then raises the third change.
			viewModel.Value = viewModel.CoerceValue(400);
			viewModel.UpdatePropertySource(new Settings { DaysToKeepLog = 7 });

			Assert.Equal(365, settings.DaysToKeepLog);
			Assert.Equal(1, viewModel.CoerceValue(-5));
			Assert.Equal(new[] { "Value", "Value", "Value" }, changes);
		}

		[Fact]
		public void StringValueWritesThroughAndShowsOnlyItsPropertysError()
		{
			var viewModel = new SubsetStringItemViewModel<IEmailSendingSettings>(subset => subset.AdditionalEmailAddresses, new SettingsValidator());
			IDataErrorInfo errorInfo = viewModel;

			Assert.Equal(string.Empty, errorInfo["Value"]);
			Assert.False(viewModel.IsValid);

			var settings = new Settings { AdditionalEmailAddresses = "ops@example.com" };
			viewModel.UpdatePropertySource(settings);
			// The validator's SendToAdministrator error is still reported, but it does not touch
			// this item's error text or validity.
			Assert.Equal(string.Empty, errorInfo["Value"]);
			Assert.True(viewModel.IsValid);

			viewModel.Value = "ops";

			Assert.Equal("ops", settings.AdditionalEmailAddresses);
			Assert.Equal("Address lacks @", errorInfo["Value"]);
		}

		[Fact]
		public void EnumValuesAreListedLocalizedAndSetByName()
		{
			var localizer = new DictionaryBasedEnumValueLocalizer<DayOfWeek>(
				Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().ToDictionary(day => day, day => "day " + (int)day));
			// The filter drops Sunday, so Values keeps the other six days in enum order, each
			// under its localized name.
			var viewModel = new EnumViewModel<Settings, DayOfWeek>(subset => subset.Day, localizer, day => day != DayOfWeek.Sunday);
			var settings = new Settings { Day = DayOfWeek.Monday };
			viewModel.UpdatePropertySource(settings);
			// Recording starts after the source is loaded; the two setters together then raise
			// exactly one CurrentValue and one EnumerationValue change.
			var changes = ValidationAndNotificationTests.RecordChanges(viewModel);

			viewModel.CurrentValue = "day 5";
			viewModel.SetValue(DayOfWeek.Friday);

			Assert.Equal(new[] { "day 1", "day 2", "day 3", "day 4", "day 5", "day 6" }, viewModel.Values);
			Assert.Equal(DayOfWeek.Friday, settings.Day);
			Assert.Equal("day 5", viewModel.CurrentValue);
			Assert.Equal(new[] { "CurrentValue", "EnumerationValue" }, changes);
		}
	}
}
