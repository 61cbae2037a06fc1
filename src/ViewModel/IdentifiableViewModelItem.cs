/*
 * View model base whose Id is read straight from its Model. The Id setter always throws
 * NotSupportedException, and reading Id before a Model is set throws NullReferenceException.
 */
using System;
using Enterprise.Configuration.Subsets;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public abstract class IdentifiableViewModelItem<TIdentifiableModelItem>
        : ModelBasedViewModel<TIdentifiableModelItem>, IIdentifiable
        where TIdentifiableModelItem : class, IIdentifiable
    {
        #region Implementation of IIdentifiable

        public string Id
        {
            get
            {
                return Model.Id;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion
    }
}
