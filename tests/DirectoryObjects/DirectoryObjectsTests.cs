namespace Enterprise.Ui.Mmc.Presentation.Tests.DirectoryObjects
{
	using System;
	using System.Collections.Generic;
	using System.DirectoryServices;
	using System.IO;
	using System.Linq;
	using System.Xml.Serialization;
	using Enterprise.Common;
	using Enterprise.Common.ActiveDirectory;
	using Enterprise.Common.Interop.Interfaces;
	using Enterprise.Common.Localizing;
	using Enterprise.Common.Threading;
	using Enterprise.Common.XmlSerialization;
	using Enterprise.Configuration.Editing;
	using Enterprise.Configuration.Persistence;
	using Enterprise.Configuration.Subsets;
	using Enterprise.Configuration.Validation;
	using Enterprise.Ui.Mmc.InputServices;
	using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
	using Enterprise.Ui.Mmc.Presentation.Controls.AdUserPicker;
	using Enterprise.Ui.Mmc.Presentation.Controls.AdUserPicker.ViewModel;
	using Enterprise.Ui.Mmc.Presentation.Services;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using Xunit;

	/// <summary>
	/// Tests the asynchronous directory-object resolver and an editable list view model for
	/// directory users, with one Caller class implementing every service they need. The resolver
	/// queues a lookup on Caller's job list and answers with a resolving text until the test runs
	/// that job. The list view model adds picked objects, skipping any whose ObjectGuid is already
	/// present, and exports and imports its items through an XML file in the temp directory.
	/// </summary>
	public sealed class DirectoryObjectsTests
	{
		/// <summary>
		/// A new GUID each run. The picker returns it as well, which is how the duplicate arises.
		/// </summary>
		private static readonly Guid John = Guid.NewGuid();

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ObjectIsResolvingInTheBackgroundThenCannotBeResolvedWhenMissingOrTheSearchFails(bool searchFails)
		{
			var caller = new Caller { SearchFails = searchFails };
			var resolver = new AsyncAdObjectResolver(caller, caller, new InlineExecuter(), new ResourceProviderLoopback());
			var finished = 0;
			resolver.ResolvingFinished += () => finished++;

			Assert.Equal("AdObjectsList_ObjectResolving", resolver.GetResolvingObjectValue(John));
			// Asking a second time while the lookup is pending queues no second job, as the Single
			// call below confirms.
			Assert.Equal("AdObjectsList_ObjectResolving", resolver.GetResolvingObjectValue(John));
			// Running the queued job performs the search. Whether the search returns no entry or
			// throws, the object ends as cannot-be-resolved and ResolvingFinished fires once.
			caller.Jobs.Single()();

			Assert.Equal(1, finished);
			Assert.Equal(John, caller.SearchedGuid);
			Assert.Equal("AdObjectsList_ObjectCannotBeResolved", resolver.GetResolvingObjectValue(John));
		}

		[Fact]
		public void PickedObjectsAreAddedWithoutDuplicatesAndExportedAndImported()
		{
			var caller = new Caller();
			// The source already holds John under the GUID that the picker will return again, this
			// time named "John Smith".
			var source = new AdUsersViewModel(caller) { Model = new AdUserList { List = { new AdUser { ObjectGuid = John, Name = "John" } } } };
			var target = new AdUsersViewModel(caller) { Model = new AdUserList() };

			// The picked John matches by ObjectGuid, so only Mary Jones is added, and the existing
			// entry keeps the name "John".
			source.PickAdObjectCommand.Execute(null);
			source.ExportCommand.Execute(null);
			target.ImportCommand.Execute(null);
			// The file is deleted before the assertion, so a failing assertion leaves no temp file
			// behind.
			File.Delete(caller.FilePath);

			Assert.Equal(new[] { "John", "Mary Jones" }, target.Items.Select(user => user.Name));
		}

		/// <summary>
		/// Public because XmlSerializer can only write and read public types.
		/// </summary>
		public sealed class AdUser
		{
			public Guid ObjectGuid { get; set; }

			public string Name { get; set; }
		}

		private sealed class AdUserList : IEntityListSettings<AdUser>
		{
			public IList<AdUser> List { get; set; } = new List<AdUser>();
		}

		private sealed class AdUsersViewModel : AdObjectsEditableListViewModelBase<AdUser>
		{
			/// <summary>
			/// The equality lambda compares by ObjectGuid, which is what rules out duplicates when
			/// picking.
			/// </summary>
			public AdUsersViewModel(Caller caller)
				: base(new AdObjectsEditableListViewModelArguments(new CommonUiServices(new RecordingNotifier(), new CommonServices(new ResourceProviderLoopback()), caller, caller, caller, null, null, caller, caller),
					caller, null, caller), (left, right) => left.ObjectGuid == right.ObjectGuid, caller, caller)
			{
			}

			protected override bool CanPickAdItems => true;

			/// <summary>
			/// Each selection becomes a user with the selection's GUID and display name.
			/// </summary>
			protected override IEnumerable<AdUser> CreateAdUsersFromPickedObjects(IEnumerable<ObjectSelection> selectedObjects)
			{
				return selectedObjects.Select(selection => new AdUser { ObjectGuid = selection.ObjectGuid, Name = selection.DisplayName });
			}
		}

		/// <summary>
		/// Jobs are only queued here and never run by Caller itself, so each test decides when
		/// background work happens.
		/// </summary>
		private sealed class Caller : IDirectoryEntryFactory, IJobExecuter, IAdObjectPicker, IObjectModifier, ISubsetValidator, ISubsetTypeManager,
			IXmlSerializerProvider, IFilePathRequester, ITrackableAsyncOperationPerformer, IOperationTracker
		{
			public readonly List<Action> Jobs = new List<Action>();
			/// <summary>
			/// A unique temp path, so export and import in one test share a file no other run uses.
			/// </summary>
			public readonly string FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			public bool SearchFails;
			public Guid SearchedGuid;
			public bool ShouldStop => false;
			public string CurrentStageCaption { get; set; }
			public void Add(Action job) => Jobs.Add(job);
			public Action GetJobAwaiter(Action job) => null;
			public string PickComputer() => null;
			public ValidationResults Validate(object value) => new ValidationResults();
			public T CreateObject<T>() where T : class => null;
			public Type GetImplementationType(Type subsetType) => subsetType;
			public object Deserialize(string xml, Type type) => new XmlSerializer(type).Deserialize(new StringReader(xml));
			/// <summary>
			/// Always hands back FilePath, so export and import both use the same file.
			/// </summary>
			public void RequestFilePath(string pathSuggestion, string filter, Action<string> continuation) => continuation(FilePath);

			public DirectoryEntry SearchInGlobalCatalogByGuid(Guid objectGuid)
			{
				SearchedGuid = objectGuid;
				// The GUID is recorded before the search either returns no entry or, when
				// SearchFails is set, throws.
				return SearchFails ? throw new InvalidOperationException("The global catalog is unavailable.") : (DirectoryEntry)null;
			}

			public IList<ObjectSelection> PickObjects(bool securityGroups, bool distributionGroups, bool multipleSelection) =>
				new[] { new ObjectSelection(John, "John Smith", null), new ObjectSelection(Guid.NewGuid(), "Mary Jones", null) };

			/// <summary>
			/// Edits go to a copy of the list. Apply replaces the source's list with the copy's
			/// list, so the source changes only when the modification is applied.
			/// </summary>
			public IObjectModification<T> BeginModify<T>(object source) where T : class
			{
				var copy = new AdUserList { List = ((AdUserList)source).List.ToList() };
				return new Modification<T> { Object = (T)(object)copy, OnApply = () => ((AdUserList)source).List = copy.List };
			}

			public string Serialize(object value)
			{
				var writer = new StringWriter();
				new XmlSerializer(value.GetType()).Serialize(writer, value);
				return writer.ToString();
			}

			/// <summary>
			/// Runs the body, then the action it returned, then the completion, all synchronously
			/// on the calling thread.
			/// </summary>
			public void Execute(AsyncOperation asyncOperation)
			{
				asyncOperation.ExecuteOperationBody(this)();
				asyncOperation.SynchronouslyExecuteOnComplete();
			}
		}

		private sealed class Modification<T> : IObjectModification<T>
		{
			public Action OnApply;
			public T Object { get; set; }
			public void Apply() => OnApply();
		}
	}
}
