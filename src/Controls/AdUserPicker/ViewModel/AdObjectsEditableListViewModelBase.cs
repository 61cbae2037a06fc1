/*
 * Base for editable lists of Active Directory objects kept in a configuration subset. The
 * arguments class takes the base editable-list services from ICommonUiServices and adds the subset
 * type manager, job executer, synchronization context and directory-entry factory. The generic
 * base creates items through the subset type manager and converts them to and from XML with the
 * serializer provider. It also offers a pick command that opens the AD object picker and adds the
 * picked objects with duplicates removed. Subclasses decide when picking is allowed and how picked
 * objects become items.
 */
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Collections;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Common.XmlSerialization;
using Enterprise.Configuration;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Enterprise.Ui.Mmc.Presentation.Controls.AdUserPicker.ViewModel
{
    public sealed class AdObjectsEditableListViewModelArguments :
        SubsetEditableListViewModelParameters
    {
        /// <summary>
        /// Most base parameters come from commonUiServices; only the validator and the list
        /// description come from the caller.
        /// </summary>
        public AdObjectsEditableListViewModelArguments(
            ICommonUiServices commonUiServices,
            IJobExecuter jobExecuter,
            IDirectoryEntryFactory directoryEntryFactory,
            ISubsetValidator validator,
            string listDescription = "")
            : base(
            commonUiServices.CommonServices.ResourceProvider,
            listDescription,
            commonUiServices.OpenFilePathRequester,
            commonUiServices.SaveFilePathRequester,
            validator,
            commonUiServices.InvalidInputNotifier,
            commonUiServices.UserNotifier,
            commonUiServices.TrackableAsyncOperationPerformer,
            commonUiServices.ObjectModifier)
        {
            SubsetTypeManager = commonUiServices.SubsetTypeManager;
            JobExecuter = jobExecuter;
            SynchronizationContext = commonUiServices.SynchronizationContext;
            DirectoryEntryFactory = directoryEntryFactory;
        }

        public ISubsetTypeManager SubsetTypeManager { get; private set; }

        public IJobExecuter JobExecuter { get; private set; }

        public ISynchronizationContext SynchronizationContext { get; private set; }

        public IDirectoryEntryFactory DirectoryEntryFactory { get; private set; }
    }

    public abstract class AdObjectsEditableListViewModelBase<TAdUser> :
        SubsetBasedEditableListViewModel<TAdUser>
        where TAdUser : class
    {
        private readonly ISubsetTypeManager _subsetTypeManager;
        private readonly IXmlSerializerProvider _xmlSerializerProvider;
        private readonly CommandSkeleton _pickAdObjectCommand;
        private readonly IAdObjectPicker _adObjectPicker;
        private readonly bool _allowDistributionGroups;

        protected AdObjectsEditableListViewModelBase(
            AdObjectsEditableListViewModelArguments editableListViewModelParameters,
            Func<TAdUser, TAdUser, bool> comparer,
            IXmlSerializerProvider xmlSerializerProvider,
            IAdObjectPicker adObjectPicker,
            bool allowDistributionGroups = false)
            : base(editableListViewModelParameters, comparer)
        {
            // The command's CanExecute reads the abstract CanPickAdItems on each query. Subclasses
            // call RaisePickAdObjectCommandCanExecuteChanged when that value may have changed.
            _pickAdObjectCommand = new CommandSkeleton(
                PickAdUsers,
                () => CanPickAdItems);

            _subsetTypeManager = editableListViewModelParameters.SubsetTypeManager;
            _xmlSerializerProvider = xmlSerializerProvider;
            _adObjectPicker = adObjectPicker;
            _allowDistributionGroups = allowDistributionGroups;
        }

        public ICommand PickAdObjectCommand
        {
            get { return _pickAdObjectCommand; }
        }

        protected abstract bool CanPickAdItems { get; }

        protected override TAdUser CreateItemModel()
        {
            return _subsetTypeManager.CreateObject<TAdUser>();
        }

        /// <summary>
        /// Subclasses map picked selections to list items; the result may repeat items already in
        /// the list, since PickAdUsers adds them through AddItemsRemovingDuplicates.
        /// </summary>
        protected abstract IEnumerable<TAdUser> CreateAdUsersFromPickedObjects(
            IEnumerable<ObjectSelection> selectedObjects);

        protected override TAdUser DeserializeModelItem(string source)
        {
            // The concrete type for TAdUser is looked up through the same subset type manager
            // CreateItemModel uses, and the result is cast back to TAdUser.
            return (TAdUser)_xmlSerializerProvider.Deserialize(
                source,
                _subsetTypeManager.GetImplementationType(typeof(TAdUser)));
        }

        protected override string SerializeModelItem(TAdUser modelItem)
        {
            return _xmlSerializerProvider.Serialize(modelItem);
        }

        protected void RaisePickAdObjectCommandCanExecuteChanged()
        {
            _pickAdObjectCommand.RaiseCanExecuteChanged();
        }

        private void PickAdUsers()
        {
            // AddItemsRemovingDuplicates comes from the base list view model.
            AddItemsRemovingDuplicates(PickAdItems());
        }

        private IEnumerable<TAdUser> PickAdItems()
        {
            // Only the distribution-group switch comes from the constructor; the two trailing true
            // arguments go to the helper as they stand.
            IEnumerable<ObjectSelection> pickedObjects =
                SelectActiveDirectoryObjectHelper.PickAdItems(
                _adObjectPicker,
                _allowDistributionGroups,
                true,
                true);

            // ToArray runs the subclass conversion once, before the items reach the list.
            return CreateAdUsersFromPickedObjects(pickedObjects).ToArray();
        }
    }
}
