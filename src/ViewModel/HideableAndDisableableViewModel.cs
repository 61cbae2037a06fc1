/*
 * Base view model with Enabled and Visible flags for a view to bind to; each setter raises a
 * change notification only when the value actually changes.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public abstract class HideableAndDisableableViewModel : ViewModelBase
    {
        private bool _enabled;
        private bool _visible;

        /// <summary>
        /// Enabled and visible by default.
        /// </summary>
        protected HideableAndDisableableViewModel() : this(true, true)
        { }

        /// <summary>
        /// Sets the fields directly, so construction raises no notifications.
        /// </summary>
        protected HideableAndDisableableViewModel(bool enabled, bool visible)
        {
            _enabled = enabled;
            _visible = visible;
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                // Skipping equal values keeps repeated assignments from raising PropertyChanged
                // again.
                if (value == _enabled)
                {
                    return;
                }

                _enabled = value;
                this.InvokePropertyChanged(() => Enabled);
            }
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                if (value == _visible)
                {
                    return;
                }

                _visible = value;
                this.InvokePropertyChanged(() => Visible);
            }
        }
    }
}
