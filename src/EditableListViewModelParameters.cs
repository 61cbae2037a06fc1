namespace Enterprise.Ui.Mmc.Presentation
{
	using Enterprise.Common.Localizing;
	using Enterprise.Configuration.Validation;
	using Enterprise.Ui.Mmc.InputServices;
	using AsyncOperations;
	using ViewModel;

	/// <summary>
	/// The services and texts that an <see cref="EditableListViewModel{TItem}"/> works with.
	/// </summary>
	public class EditableListViewModelParameters
	{
		public EditableListViewModelParameters(IResourceProvider resourceProvider, string useListDescription,
			IFilePathRequester importingFilePathProvider,
			IFilePathRequester exportingFilePathProvider, ISubsetValidator validator,
			IInvalidInputNotifier invalidInputNotifier, IUserNotifier userNotifier,
			ITrackableAsyncOperationPerformer operationPerformer)
		{
			ResourceProvider = resourceProvider;
			UseListDescription = useListDescription;
			ImportingFilePathProvider = importingFilePathProvider;
			ExportingFilePathProvider = exportingFilePathProvider;
			Validator = validator;
			UserNotifier = userNotifier;
			OperationPerformer = operationPerformer;
		}

		public IResourceProvider ResourceProvider { get; private set; }

		/// <summary>
		/// Tells what the list is used for; shown with the list and as the caption of its import and export.
		/// </summary>
		public string UseListDescription { get; private set; }

		public IFilePathRequester ImportingFilePathProvider { get; private set; }

		public IFilePathRequester ExportingFilePathProvider { get; private set; }

		public ISubsetValidator Validator { get; private set; }

		public IUserNotifier UserNotifier { get; private set; }

		public ITrackableAsyncOperationPerformer OperationPerformer { get; private set; }
	}
}
