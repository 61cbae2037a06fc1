/*
 * Wraps a licensing view model for the licenses page and forwards its readonly flag. It
 * republishes the inner StatusUpdated event as a change notification for all properties, so
 * bindings to AddingAdditionalBaseKeyIsPossible refresh.
 */
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public class AllLicensesViewModel : ViewModelBase
    {
        public AllLicensesViewModel(ILicensingViewModel baseLicenses)
        {
            BaseLicenses = baseLicenses;

            BaseLicenses.StatusUpdated += OnPropertiesChanged;
        }

        public ILicensingViewModel BaseLicenses { get; }

        public bool AddingAdditionalBaseKeyIsPossible => BaseLicenses.AddingAdditionalKeyIsPossible;

        /// <summary>
        /// Write-only. Setting it pushes the flag into the inner model and then raises change
        /// notification for every property.
        /// </summary>
        public virtual bool IsReadonly
        {
            set
            {
                BaseLicenses.IsReadonly = value;
                OnPropertiesChanged();
            }
        }
    }
}
