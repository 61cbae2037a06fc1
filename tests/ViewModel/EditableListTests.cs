/*
 * Tests SubsetBasedEditableListViewModel on a list of addresses: adding, removing, exporting to a
 * file and importing from it. A fake supplies the file path, runs operations at once, hands out
 * modifiable copies of the list and requires each item to hold an @. Because of that, each
 * command's effect on the source list can be checked right after it runs.
 */
namespace Enterprise.Ui.Mmc.Presentation.Tests.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Enterprise.Common;
	using Enterprise.Common.Collections;
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration.Editing;
	using Enterprise.Configuration.Subsets;
	using Enterprise.Configuration.Validation;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using Xunit;

	public sealed class EditableListTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test and calls Dispose after it, so every test has
		/// its own file.
		/// </summary>
		private readonly string _filePath = Path.GetTempFileName();
		private readonly RecordingNotifier _notifier = new RecordingNotifier();
		private readonly AddressListViewModel _viewModel;

		public EditableListTests()
		{
			var caller = new Caller(_filePath);
			// ResourceProvider.Default supplies the texts, and the one caller fake fills five of
			// the parameters.
			_viewModel = new AddressListViewModel(new SubsetEditableListViewModelParameters(
				ResourceProvider.Default, "Addresses", caller, caller, caller, null, _notifier, caller, caller));
		}

		public void Dispose() => File.Delete(_filePath);

		/// <summary>The caller's subset; as a modification, a copy applied to its source.</summary>
		public sealed class AddressList : IEntityListSettings<string>, IObjectModification<AddressList>
		{
			public AddressList(params string[] items)
			{
				List = items.ToList();
			}

			public IList<string> List { get; }

			public AddressList Source { get; set; }

			public AddressList Object => this;

			/// <summary>
			/// Copies the edited items back into Source, replacing its contents; before this call,
			/// edits touch only the copy.
			/// </summary>
			public void Apply()
			{
				Source.List.Clear();
				Source.List.AddRange(List);
			}
		}

		private sealed class AddressListViewModel : SubsetBasedEditableListViewModel<string>
		{
			public AddressListViewModel(SubsetEditableListViewModelParameters parameters)
				: base(parameters, (first, second) => string.Equals(first, second, StringComparison.OrdinalIgnoreCase))
			{
			}

			/// <summary>
			/// Add always inserts this fixed address.
			/// </summary>
			protected override string CreateItemModel() => "new@example.com";

			protected override string DeserializeModelItem(string source) => source;

			protected override string SerializeModelItem(string modelItem) => modelItem;
		}

		/// <summary>The caller's services; its validator wants addresses.</summary>
		private sealed class Caller : IFilePathRequester, ITrackableAsyncOperationPerformer, IOperationTracker, IObjectModifier, ISubsetValidator
		{
			private readonly string _filePath;

			public Caller(string filePath)
			{
				_filePath = filePath;
			}

			public bool ShouldStop => false;

			public string CurrentStageCaption { get; set; }

			/// <summary>
			/// Answers at once with the test's temp file, for both export and import.
			/// </summary>
			public void RequestFilePath(string pathSuggestion, string filter, Action<string> filePathProvidedContinuation) =>
				filePathProvidedContinuation(_filePath);

			public void Execute(AsyncOperation asyncOperation)
			{
				// Body and completion run synchronously, so a command's effect is done when
				// Execute returns.
				asyncOperation.ExecuteOperationBody(this)();
				asyncOperation.SynchronouslyExecuteOnComplete();
			}

			public IObjectModification<T> BeginModify<T>(object source) where T : class =>
				(IObjectModification<T>)(object)new AddressList(((AddressList)source).List.ToArray()) { Source = (AddressList)source };

			public ValidationResults Validate(object value)
			{
				var results = new ValidationResults();
				// Adds one result per item lacking an @, in list order, with the text "item is no
				// address".
				foreach (var item in ((AddressList)value).List.Where(item => !item.Contains("@")))
				{
					results.AddResult(new ValidationResult(item + " is no address", value, "List", null, null));
				}

				return results;
			}
		}

		[Fact]
		public void ItemsAreAddedRemovedExportedAndImported()
		{
			var source = new AddressList("a@example.com", "b@example.com");
			// With no model set, adding is disabled.
			Assert.False(_viewModel.AddCommand.CanExecute(null));
			_viewModel.Model = source;

			_viewModel.AddCommand.Execute(null);
			_viewModel.SelectedItem = "a@example.com";
			_viewModel.RemoveCommand.Execute(null);
			_viewModel.SelectedItem = "b@example.com";
			// Although b is selected, export is expected to write the whole list, b and new, as
			// the import result below shows.
			_viewModel.ExportCommand.Execute(null);
			_viewModel.Model = new AddressList("c@example.com", "B@EXAMPLE.COM");
			// Setting a new model clears the selection, so Remove cannot run.
			Assert.False(_viewModel.RemoveCommand.CanExecute(null));
			_viewModel.ImportCommand.Execute(null);

			// Add and remove were applied straight to the source: a was removed and new appended.
			Assert.Equal(new[] { "b@example.com", "new@example.com" }, source.List);
			Assert.Equal(new[] { "c@example.com", "B@EXAMPLE.COM", "new@example.com" }, _viewModel.Items);
			Assert.Empty(_notifier.Notifications);
		}

		[Fact]
		public void ImportFailingValidationLeavesListAndShowsFirstError()
		{
			// Three items, of which first and second lack an @.
			File.WriteAllText(_filePath, "<List><Item>x@example.com</Item><Item>first</Item><Item>second</Item></List>");
			var source = new AddressList("a@example.com");
			_viewModel.Model = source;

			_viewModel.ImportCommand.Execute(null);

			Assert.Equal(new[] { "a@example.com" }, source.List);
			// Only the first failing item's message is shown, wrapped in the import error text,
			// and nothing from the file is added.
			Assert.Equal(ResourceProvider.Default.GetString_Common_EditableListImportContentError("first is no address"), _notifier.Notifications.Single().Message);
		}
	}
}
