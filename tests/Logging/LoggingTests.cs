/*
 * Tests the logging settings view models: which components appear as categories and are checked
 * from the settings subset, how the log level title follows those checks, the days-to-keep range,
 * and the log folder's full-path validation and reset. A single Settings class stands in for both
 * settings subsets and for the creator of default values. Mail is tied to the MailFeature
 * component, and the expected lists show it taking part once that component is deployed.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Logging
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration;
	using Enterprise.Configuration.Subsets.DeploymentInformation;
	using Enterprise.Configuration.Subsets.Logging;
	using Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel;
	using Xunit;

	public sealed class LoggingTests
	{
		[Fact]
		public void DeployedCategoriesAreCheckedFromTheSubsetAndTheLevelFollowsThemUntilResetToMinimal()
		{
			// Agent starts in the maximum-logging list, so its category starts checked and the
			// title reads Custom.
			var settings = new Settings { DaysToKeepLog = 30, MaximumLoggingEnabledComponents = { "Agent" } };
			var logging = new LoggingViewModel<Deployment>(
				new CategoryCaptions(), ResourceProvider.Default, new[] { "Server", "Agent", "Mail" }, new Dictionary<string, string> { { "Mail", "MailFeature" } })
			{
				DeploymentInformation = new Deployment(),
				LoggerSettings = settings
			};
			// The expected order puts Agent before Server, not the order in which they were given.
			Assert.Equal(new[] { "Agent service", "Server service" }, logging.Categories.Items.Select(item => item.Caption));
			Assert.True(logging.Categories.Items[0].IsChecked);
			Assert.Equal("Custom", logging.LogLevelTitle);
			// Days to keep ranges from 1 to 365 and starts at the subset's 30.
			Assert.Equal(new[] { 1, 30, 365 }, new[] { logging.DaysToKeepLog.Minimum, logging.DaysToKeepLog.Value, logging.DaysToKeepLog.Maximum });

			// The value writes through to the subset, which the later assertion reads back as 7.
			logging.DaysToKeepLog.Value = 7;
			// Deploying the component mapped to Mail and then reporting the model change lets the
			// Mail category take part.
			logging.DeploymentInformation.ComponentId = "MailFeature";
			logging.OnModelChanged();
			// The customize request is handled by checking every category in place of a user
			// dialog. This moves the level to Maximum and puts all three components, in
			// alphabetical order, in the subset.
			logging.CustomizeLoggingLevelsRequested += () => logging.Categories.Items.ToList().ForEach(item => item.IsChecked = true);
			logging.CustomizeLoggingLevels.Execute(null);

			Assert.Equal(7, settings.DaysToKeepLog);
			Assert.Equal(new[] { "Agent", "Mail", "Server" }, settings.MaximumLoggingEnabledComponents);
			Assert.Equal(LogLevel.Maximum, logging.LogLevel);

			// Resetting is expected to empty the subset's list, uncheck the categories and change
			// the title to Minimal.
			logging.ResetToMinimalLoggingCommand.Execute(null);

			Assert.Empty(settings.MaximumLoggingEnabledComponents);
			Assert.False(logging.Categories.Items[0].IsChecked);
			Assert.Equal("Minimal", logging.LogLevelTitle);
		}

		[Fact]
		public void LogFolderMustBeAFullPathAndIsResetToTheDefault()
		{
			// A relative folder fails the full-path validation.
			var folder = new LogFolderViewModel(new Settings(), ResourceProvider.Default, Path.GetTempPath())
			{
				LoggerSettingsSubset = new Settings { LogsFolderPath = "Logs" }
			};
			IDataErrorInfo errors = folder;
			Assert.Equal("The log folder path is invalid. Specify a full path.", errors["LogsFolderPath"]);

			// The reset value matches what CreateObjectWithDefaultValues returns, a path with an
			// installation placeholder, and the error clears once it is applied.
			folder.ResetToDefaultsCommand.Execute(null);

			Assert.Equal(@"%InstallationPath%\Logs", folder.LogsFolderPath);
			Assert.Equal(string.Empty, errors["LogsFolderPath"]);
		}

		// The caller's settings subsets, and its creator of the default ones.
		private sealed class Settings : ILoggerSettingsSubset2, ILoggerFolderSettingsSubset, IObjectCreator
		{
			public int DaysToKeepLog { get; set; }

			public ICollection<string> MaximumLoggingEnabledComponents { get; } = new List<string>();

			public string LogsFolderPath { get; set; }

			/// <summary>
			/// Every requested default object is a Settings with the placeholder log path, cast to
			/// whatever type was asked for.
			/// </summary>
			public T CreateObjectWithDefaultValues<T>() where T : class => (T)(object)new Settings { LogsFolderPath = @"%InstallationPath%\Logs" };
		}

		private sealed class Deployment : IDeploymentInformation, IDeployedComponent
		{
			public string ComponentId { get; set; }

			/// <summary>
			/// The only deployed component is this object itself, so setting ComponentId changes
			/// what is deployed.
			/// </summary>
			public IEnumerable<IDeployedComponent> Components => new[] { this };
		}

		private sealed class CategoryCaptions : IResourceProvider
		{
			/// <summary>
			/// Captions are the key plus " service", and Mail has none.
			/// </summary>
			public string GetString(string key) => key == "Mail" ? null : key + " service";

			public Icon GetIcon(string name) => null;
		}
	}
}
