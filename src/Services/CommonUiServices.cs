/*
 * Holds the UI-side services that view models need as one object with get-only properties. The
 * constructor stores each argument as given, without null checks. Open and save file-path
 * requesters share one interface type, so only their parameter positions tell them apart.
 */
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration.Persistence;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Services
{
	public sealed class CommonUiServices : ICommonUiServices
	{
		public CommonUiServices
		(
			IUserNotifier userNotifier,
			CommonServices commonServices,
			ITrackableAsyncOperationPerformer trackableAsyncOperationPerformer,
			IFilePathRequester openFilePathRequester,
			IFilePathRequester saveFilePathRequester,
			IInvalidInputNotifier invalidInputNotifier,
			ISynchronizationContext synchronizationContext,
			ISubsetTypeManager subsetTypeManager,
			IObjectModifier objectModifier
		)
		{
			ObjectModifier = objectModifier;
			SubsetTypeManager = subsetTypeManager;
			SynchronizationContext = synchronizationContext;
			// Swapping the open and save arguments compiles without error and silently exchanges
			// the two requesters.
			OpenFilePathRequester = openFilePathRequester;
			InvalidInputNotifier = invalidInputNotifier;
			UserNotifier = userNotifier;
			CommonServices = commonServices;
			TrackableAsyncOperationPerformer = trackableAsyncOperationPerformer;
			SaveFilePathRequester = saveFilePathRequester;
		}

		public IUserNotifier UserNotifier { get; }
		public IObjectModifier ObjectModifier { get; }
		public ISubsetTypeManager SubsetTypeManager { get; }
		public CommonServices CommonServices { get; }
		public ITrackableAsyncOperationPerformer TrackableAsyncOperationPerformer { get; }
		public IFilePathRequester OpenFilePathRequester { get; }
		public IFilePathRequester SaveFilePathRequester { get; }
		public IInvalidInputNotifier InvalidInputNotifier { get; }
		public ISynchronizationContext SynchronizationContext { get; }
	}
}
