/*
 * Wraps a getter/setter pair of an owning view model so a value can be saved and later restored.
 * Writes through Value skip equal values; otherwise they call the setter and raise the owner's
 * OnPropertyChanged with the given property name. SaveValue keeps its first snapshot until
 * RollbackValue restores it and clears it.
 */
using System;
using System.Collections.Generic;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class RollbackingViewModelField<T>
    {
        private T _storedValue;
        private bool _isValueStored;
        private readonly Func<T> _getter;
        private readonly Action<T> _setter;
        private readonly ViewModelBase _ownerViewModel;
        private readonly string _propertyName;

        public RollbackingViewModelField(Func<T> getter, Action<T> setter, ViewModelBase ownerViewModel, string propertyName)
        {
            _getter = getter;
            _setter = setter;
            _ownerViewModel = ownerViewModel;
            _propertyName = propertyName;
        }

        public T Value
        {
            get
            {
                return _getter();
            }
            set
            {
                // EqualityComparer<T>.Default is used, so types that override Equals are compared
                // through that override.
                var currentValue = Value;
                if (EqualityComparer<T>.Default.Equals(currentValue, value)) 
                {
                    return;
                }

                _setter(value);
                _ownerViewModel.OnPropertyChanged(_propertyName);
            }
        }

        public void SaveValue()
        {
            if (_isValueStored)
            {
                // to preserve initial saved value
                return;
            }

            _storedValue = Value;
            _isValueStored = true;
        }

        public void RollbackValue()
        {
            if (!_isValueStored)
            {
                return; // nothing is saved, so there's nothing to roll back to
            }

            // Restoring goes through Value, so the owner is notified only if the value differs.
            // Example: save at 5, set 7, save again (ignored), set 9; rollback writes 5.
            Value = _storedValue;
            _isValueStored = false; // reconfigure for later save or rollback
        }
    }
}
