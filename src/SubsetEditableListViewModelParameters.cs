/*
 * Extends the editable list parameters with an object modifier and passes every other dependency
 * unchanged to the base class. Subset-based list view models read ObjectModifier from these
 * parameters to begin modifying their model during import.
 */
using Enterprise.Configuration.Editing;
using Enterprise.Configuration.Validation;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Параметры для создания списка.
    /// </summary>
    public class SubsetEditableListViewModelParameters: EditableListViewModelParameters
    {
        /// <inheritdoc />
        public SubsetEditableListViewModelParameters(IResourceProvider resourceProvider, string useListDescription,
            IFilePathRequester importingFilePathProvider,
            IFilePathRequester exportingFilePathProvider, ISubsetValidator validator,
            IInvalidInputNotifier invalidInputNotifier, IUserNotifier userNotifier,
            AsyncOperations.ITrackableAsyncOperationPerformer operationPerformer,
            IObjectModifier objectModifier):
                base(resourceProvider, useListDescription, importingFilePathProvider, exportingFilePathProvider,
                    validator, invalidInputNotifier, userNotifier, operationPerformer)
        {
            // Stored once here; the private setter prevents the modifier from being replaced from
            // outside the class.
            ObjectModifier = objectModifier;
        }

        /// <summary>
        /// Служит для изменения подсети.
        /// </summary>
        public IObjectModifier ObjectModifier { get; private set; }
    }
}
