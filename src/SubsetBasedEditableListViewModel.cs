/*
 * Base view model for editable lists kept in a subset model. Its import merges the imported items
 * into the object returned by the object modifier's BeginModify, then validates that object. The
 * modification is applied only when validation passes; otherwise the first validation message is
 * shown to the user.
 */
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration.Subsets;
using Enterprise.Configuration.Validation;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Основа для редактируемых списков подсетей.
    /// </summary>
    /// <typeparam name="TItem">Тип значения, лежащего в списке.</typeparam>
    public abstract class SubsetBasedEditableListViewModel<TItem>: EditableListViewModel<TItem>
        where TItem : class
    {
        /// <summary>
        /// Параметры для редактируемого списка подсети.
        /// </summary>
        protected SubsetBasedEditableListViewModel(
            SubsetEditableListViewModelParameters parameters,
            Func<TItem, TItem, bool> comparer)
            : base(parameters, comparer)
        {
            _objectModifier = parameters.ObjectModifier;
        }

        /// <inheritdoc />
        protected override void ImportItemsListAction(IEnumerable<TItem> newItems)
        {
            var objectModification = _objectModifier.BeginModify<IEntityListSettings<TItem>>(Model);
            // MergeListWithUniqueItems is inherited, so how duplicates between the current list
            // and newItems are treated is decided there.
            MergeListWithUniqueItems(objectModification.Object.List, newItems);

            var errors = Parameters.Validator.Validate(objectModification.Object);
            if (errors.IsValid)
            {
                // Apply is reached only for a valid result; an invalid result is never applied.
                objectModification.Apply();
                return;
            }

            // Only the first error message is shown, and First requires an invalid result to hold
            // at least one entry.
            Parameters.UserNotifier.ShowError(
                Parameters.ResourceProvider.GetString_Common_EditableListImportContentError(
                    errors.Select(result => result.Message).First()));
        }

        private readonly IObjectModifier _objectModifier;
    }
}
