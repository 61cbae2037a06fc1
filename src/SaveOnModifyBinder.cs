/*
 * Saves the configuration through the persistence manager each time the manager raises Modified,
 * so every change is written as soon as it happens.
 */
using System;

using Enterprise.Configuration;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Сохраняет конфигурацию при каждом её изменении.
    /// </summary>
    public sealed class SaveOnModifyBinder
    {
        public SaveOnModifyBinder(IPersistenceManager persistenceManager)
        {
            _persistenceManager = persistenceManager;
            // Subscription happens in the constructor, so saving starts as soon as the binder
            // exists; DoSave is wrapped by Weak.Action rather than subscribed directly.
            _persistenceManager.Modified += Weak.Action(DoSave);
        }

        private void DoSave()
        {
            _persistenceManager.Save();
        }

        private readonly IPersistenceManager _persistenceManager;
    }
}
