/*
 * Declares a request for an entity that is handed to a continuation callback; when the optional
 * proposal is omitted, it is default(TEntity).
 */
namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
    using System;

    public interface IEntityRequester<TEntity>
    {
        void Request(Action<TEntity> entityProvidedContinuation, TEntity proposedEntityObject = default(TEntity));
    }
}
