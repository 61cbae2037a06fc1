/*
 * Checks what UnsavedResultPaneChangesWarner does when the user leaves a result pane: ask, save,
 * report invalid values or stay silent. One fake stands in for the persistence manager, the
 * confirmation prompt and the operation runner. It answers according to its public fields and runs
 * each save at once, so every outcome is visible right after the call.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ResultPane
{
	using System;
	using System.Collections.Generic;
	using Enterprise.Common;
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration;
	using Enterprise.Resources.Strings;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.ResultPane;
	using Enterprise.Ui.Mmc.Presentation.ViewModel;
	using Xunit;

	public sealed class UnsavedResultPaneChangesWarnerTests
	{
		/// <summary>
		/// xUnit makes a new test class object for each test, so each test starts with a fresh fake
		/// that is modified, valid and answers no.
		/// </summary>
		private readonly Caller _caller = new Caller();
		private readonly RecordingNotifier _notifier = new RecordingNotifier();
		private readonly IResourceProvider _resources = new EnterpriseResourcesProviderFactory().CreateResourceProvider("en-US");
		private readonly UnsavedResultPaneChangesWarner _warner;

		/// <summary>
		/// The fake fills three of the warner's parameters. Texts come from the en-US resources, so
		/// the assertions compare real English sentences.
		/// </summary>
		public UnsavedResultPaneChangesWarnerTests() => _warner = new UnsavedResultPaneChangesWarner(_caller, _notifier, _caller, _caller, _resources);

		/// <summary>The caller's persistence manager, user's answer and an operation performer that runs at once.</summary>
		private sealed class Caller : IPersistenceManager, IConfirmationRequester, ITrackableAsyncOperationPerformer, IOperationTracker
		{
			/// <summary>
			/// IsValid decides what Validate returns, and AnswerYes decides whether the
			/// confirmation continuation runs. Saves, Questions and Operations record what
			/// happened.
			/// </summary>
			public bool IsValid = true, AnswerYes;
			public int Saves;
			public readonly List<string> Questions = new List<string>();
			public readonly List<string> Operations = new List<string>();

			public event Action Modified;

			public bool IsModified { get; set; } = true;

			public bool ShouldStop => false;

			public string CurrentStageCaption { get; set; }

			/// <summary>
			/// No test here loads; a call would fail the test with NotSupportedException.
			/// </summary>
			public void Load() => throw new NotSupportedException();

			public void Save() => Saves++;

			public bool Validate() => IsValid;

			public void RequestConfirmation(string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton)
			{
				Questions.Add(question);
				// On no, the continuation is dropped, which is how a refusal leaves nothing saved.
				if (AnswerYes)
				{
					confirmationGrantedContinuation();
				}
			}

			public void Execute(AsyncOperation asyncOperation)
			{
				Operations.Add(asyncOperation.Caption);
				// Runs the operation body at once with the fake as its tracker, so the save
				// happens before Execute returns.
				asyncOperation.ExecuteOperationBody(this)();
			}
		}

		[Fact]
		public void LeavingModifiedPaneAsksAndSavesOnYes()
		{
			_caller.AnswerYes = true;

			_warner.OnNavigatingAwayFromResultPane();

			Assert.Equal("The changes on this page have not been saved. Save them now?", Assert.Single(_caller.Questions));
			// The save runs as a tracked operation with its own caption.
			Assert.Equal("Saving changes...", Assert.Single(_caller.Operations));
			Assert.Equal(1, _caller.Saves);
		}

		[Fact]
		public void InvalidChangesShowTheErrorAndNoAnswerOrNoChangesSaveNothing()
		{
			// Three departures in turn. Invalid changes are reported with no question; valid ones
			// are asked about and refused; unmodified ones cause nothing.
			_caller.IsValid = false;
			_warner.OnNavigatingAwayFromResultPane();
			_caller.IsValid = true;
			_warner.OnNavigatingAwayFromResultPane();
			_caller.IsModified = false;
			_warner.OnNavigatingAwayFromResultPane();

			Assert.Contains("invalid values", Assert.Single(_notifier.Notifications).Message);
			Assert.Single(_caller.Questions);
			Assert.Equal(0, _caller.Saves);
		}

		[Fact]
		public void InvalidInputNotifierShowsTheInvalidInputAsAnError()
		{
			new InvalidInputNotifier(_resources, _notifier).NotifyInvalidInput("no port");

			var error = Assert.Single(_notifier.Notifications);
			// Message and icon are compared as a pair: the invalid value follows the fixed prefix
			// and is shown with the error icon.
			Assert.Equal(("The value is invalid: no port", System.Windows.Forms.MessageBoxIcon.Error), (error.Message, error.Icon));
		}
	}
}
