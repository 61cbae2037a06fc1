/*
 * Checks the diagnostic-logging toggle command. Its MMC action offers the opposite of the saved
 * setting, and each trigger saves the flipped value and switches the action's text.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using Enterprise.Configuration;
	using Enterprise.Configuration.Subsets.Ui.Mmc.Presentation;
	using Enterprise.Ui.Mmc.Presentation.Tests.SnapIns;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Microsoft.ManagementConsole;
	using Xunit;

	public sealed class LoggerManagingCommandTests
	{
		/// <summary>A caller's configuration manager keeping the logger setting.</summary>
		private sealed class Settings : IConfigurationManager
		{
			public bool Enabled;

			/// <summary>
			/// Each load returns a fresh subset holding the current flag, so the command sees only
			/// what was last saved.
			/// </summary>
			public T Load<T>() where T : class => (T)(object)new LoggerSubset { Enabled = Enabled };

			/// <summary>
			/// Saving copies the flag back, which is how the test reads what the command stored.
			/// </summary>
			public void Save<T>(T subset) where T : class => Enabled = ((IMmcLoggerSubset)subset).Enabled;
		}

		private sealed class LoggerSubset : IMmcLoggerSubset
		{
			public bool Enabled { get; set; }
		}

		[Fact]
		public void TriggeringTheActionSavesTheOppositeSettingAndSwitchesItsText()
		{
			var settings = new Settings { Enabled = true };
			var command = new LoggerManagingCommand(TestSnapIn.Texts, settings);
			// Action here is the MMC console's Action type, as the System namespace is not
			// imported.
			var action = (Action)command.Action.ToActionPaneItem();
			// Logging is saved as enabled, so the action offers to disable it.
			Assert.Equal("Disable Diagnostic Logging", action.DisplayName);

			SnapInHost.Trigger(action);
			Assert.False(settings.Enabled);
			Assert.Equal("Enable Diagnostic Logging", action.DisplayName);
			// After a trigger, the description follows the display name.
			Assert.Equal(action.DisplayName, action.Description);

			SnapInHost.Trigger(action);
			Assert.True(settings.Enabled);
			Assert.Equal("Disable Diagnostic Logging", action.DisplayName);
		}
	}
}
