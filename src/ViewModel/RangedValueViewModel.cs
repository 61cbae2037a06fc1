/*
 * Base for a bounded integer view model. Value reads and writes the abstract ModelValue and
 * notifies only on change, while Minimum and Maximum notify on every set.
 */
namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public abstract class RangedValueViewModel : ViewModelBase
    {
        private int _minimum;
        private int _maximum;

        public int Minimum
        {
            get
            {
                return _minimum;
            }
            set
            {
                _minimum = value;
                this.InvokePropertyChanged(() => Minimum);
            }
        }

        public int Maximum
        {
            get
            {
                return _maximum;
            }
            set
            {
                _maximum = value;
                this.InvokePropertyChanged(() => Maximum);
            }
        }

        /// <summary>
        /// No clamping happens here: a value outside Minimum..Maximum is passed to ModelValue as
        /// is.
        /// </summary>
        public int Value
        {
            get
            {
                return ModelValue;
            }
            set
            {
                if (ModelValue == value)
                {
                    return;
                }

                ModelValue = value;
                OnValueChanged();
            }
        }

        public abstract int ModelValue { get; set; }

        private void OnValueChanged()
        {
            this.InvokePropertyChanged(() => Value);
        }
    }
}
