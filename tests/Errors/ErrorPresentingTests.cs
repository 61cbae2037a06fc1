/*
 * Tests how presented errors and notifications reach the user: through a view model shared between
 * the error presenter and the error pane, through message boxes captioned with the product name,
 * and through a recorded dialog presenter that shows suggested actions and details. Each test
 * builds the presenters directly over test doubles and checks what ends up shown.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.Errors
{
	using System;
	using Enterprise.Common;
	using Enterprise.Common.Localizing;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc;
	using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
	using Enterprise.Ui.Mmc.Presentation.Tests.Dialogs;
	using Enterprise.Ui.Mmc.Presentation.Tests.SnapIns;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Microsoft.ManagementConsole;
	using Xunit;

	public sealed class ErrorPresentingTests
	{
		/// <summary>
		/// English resources. The startup filter and the notifier's caption both come from them, so
		/// the expected caption prefix depends on this culture.
		/// </summary>
		private static readonly IResourceProvider Resources = new EnterpriseResourcesProviderFactory().CreateResourceProvider("en-US");

		/// <summary>
		/// An empty snap-in that exists only to supply its Console to the dialog presenter.
		/// </summary>
		private sealed class HostSnapIn : SnapIn
		{
		}

		[Fact]
		public void PresentedErrorReachesTheErrorPaneWhichAsksForReload()
		{
			var presenter = new ViewModelBasedErrorPresenter(new HumanReadableErrorFilter());
			var pane = new ErrorPaneViewModel(presenter);
			int reloads = 0;
			pane.ReloadRequested += () => reloads++;

			presenter.PresentError(new HumanReadableException("The server is down."));
			// Executing the refresh command is expected to raise ReloadRequested on the pane
			// exactly once, which the counter checks.
			pane.RichErrorViewModel.RefreshCommand.Execute(null);

			Assert.Same(presenter.ErrorViewModel, pane.RichErrorViewModel.ErrorViewModel);
			Assert.Equal("The server is down.", pane.RichErrorViewModel.ErrorViewModel.Message);
			Assert.Equal(1, reloads);
		}

		[Fact]
		public void ErrorsAndNotificationsShowInMessageBoxesCaptionedWithTheProductName()
		{
			var dialogPresenter = new DialogPresenter(new HostSnapIn().Console);
			var errorPresenter = new ErrorPresenter(dialogPresenter, new StartupErrorFilter(Resources), new InlineExecuter(), Resources);
			var notifier = new UserNotifier(dialogPresenter, Resources.GetString_Common_ProductName());

			// The assertions read Shown in display order: the error's box first, then the
			// notification's.
			using (var boxes = new MessageBoxCloser())
			{
				errorPresenter.PresentError(new InvalidOperationException("boom"));
				notifier.Inform("Saved.");

				// Only the caption prefix is checked for the error, which leaves the rest of its
				// text to the startup filter.
				Assert.StartsWith("Enterprise: ", boxes.Shown[0]);
				Assert.Equal("Enterprise: Saved.", boxes.Shown[1]);
			}
		}

		[Fact]
		public void MessageBoxShowsSuggestedActionsAndOnlyTheDetailsThatTheErrorAsksFor()
		{
			var dialogPresenter = new RecordingDialogPresenter();
			var errorPresenter = new ErrorPresenter(dialogPresenter, new HumanReadableErrorFilter(), new InlineExecuter(), Resources);
			// Parts of a message are expected to be joined with a blank line between them.
			string twoLines = Environment.NewLine + Environment.NewLine;

			errorPresenter.PresentError(new HumanReadableException("Disk full.", "Free some space.", "at Save()"));
			errorPresenter.PresentError(new HumanReadableException("Disk full."));

			// An exception that carries only a message yields the message alone, with no trailing
			// separators.
			Assert.Equal(new[] { "Disk full." + twoLines + "Free some space." + twoLines + "at Save()", "Disk full." },
				dialogPresenter.MessageTexts);
		}
	}
}
