/*
 * Edits a filter that matches a metadata field against one picked Active Directory user,
 * identified by GUID. The SelectObject command opens the user picker through
 * SelectActiveDirectoryObjectHelper, and its callback stores the chosen user's display name and
 * GUID. SaveSettingsCore and LoadSettingsCore copy both values to and from the settings object.
 * CreateFilteringExpression uses only the GUID, compared for equality with the field. Before a
 * pick or a load, the GUID field holds its default value.
 */
using System;
using System.Windows.Input;
using System.Linq.Expressions;

using Enterprise.Common;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Common.Ui;
using Enterprise.Configuration.Subsets.Ui.Mmc.Filters;
using Enterprise.Backup.MetadataStore.MetadataFiltering;
using Enterprise.Ui.Mmc.Presentation.Commands;


namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public sealed class AdObjectFilterExpressionViewModel : TypedFilterExpressionViewModelBase<IAdObjectFilterSettings>
    {
        public AdObjectFilterExpressionViewModel(IAdObjectPicker adObjectPicker)
        {
            _adObjectPicker = adObjectPicker;
            
            SelectObject = new CommandSkeleton(PickAdUser);
            // The backing field starts as null, so this assignment differs from it and raises a
            // change notification for the initial empty name.
            SelectedObjectName = string.Empty;
        }

        public string SelectedObjectName
        {
            get
            {
                return _selectedObjectName;
            }

            set
            {
                // An unchanged value returns early, so bindings get no redundant change event.
                if (_selectedObjectName == value)
                {
                    return;
                }
                _selectedObjectName = value;
                this.InvokePropertyChanged(() => SelectedObjectName);
            }
        }
        
        public ICommand SelectObject { get; private set; }

        public override MetadataFilteringExpression CreateFilteringExpression()
        {
            // The display name is not part of the expression; only the stored GUID is matched.
            return new BinaryPredicate(FieldName, BinaryPredicateTypes.Equal, _selectedObjectGuid);
        }

        protected override void SaveSettingsCore(IAdObjectFilterSettings settings)
        {
            settings.SelectedObjectGuid = _selectedObjectGuid;
            settings.SelectedObjectName = SelectedObjectName;
        }

        protected override void LoadSettingsCore(IAdObjectFilterSettings settings)
        {
            // The GUID is written to the field directly because no property exposes it, while the
            // name goes through its setter so the view refreshes.
            _selectedObjectGuid = settings.SelectedObjectGuid;
            SelectedObjectName = settings.SelectedObjectName;
        }

        private void PickAdUser()
        {
            // Inside the callback the name setter notifies before the GUID is stored, so the
            // explicit notification below fires again once both values are current.
            SelectActiveDirectoryObjectHelper.SelectAdUser(_adObjectPicker, user =>
                                                                             {
                                                                                     SelectedObjectName = user.DisplayName;
                                                                                     _selectedObjectGuid = user.ObjectGuid;
                                                                                     this.InvokePropertyChanged(() => SelectedObjectName);
                                                                             });
        }

        /// <summary>
        /// Passed to the helper on every pick.
        /// </summary>
        private readonly IAdObjectPicker _adObjectPicker;

        private Guid _selectedObjectGuid;
        private string _selectedObjectName;
    }
}
