/*
 * Base for view models that wrap a model object: setting Model always raises ModelChanged and
 * OnPropertiesChanged, even when the same instance is assigned again.
 */
using System;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class ModelBasedViewModel<T> : ViewModelBase, IModelBased<T> where T : class
    {
        private T _model;
        /// <summary>
        /// Starting with Actions.DoNothing lets OnModelChanged invoke the event without a null
        /// check.
        /// </summary>
        public event Action ModelChanged = Actions.DoNothing;

        public T Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                OnModelChanged();
            }
        }

        protected bool IsModelSet
        {
            get
            {
                return _model != null;
            }
        }

        /// <summary>
        /// Overrides should call this base so that the ModelChanged event still fires.
        /// </summary>
        protected virtual void OnModelChanged()
        {
            ModelChanged();
            OnPropertiesChanged();
        }
    }
}
