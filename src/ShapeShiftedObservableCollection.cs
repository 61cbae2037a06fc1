/*
 * Brings an observable collection into line with a new array by updating it in place. Current
 * items take the shape of the new items at the same positions, surplus items are removed and extra
 * new items are appended. ItemsChanged then fires once. Existing item objects are reused, not
 * replaced.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

using Enterprise.Common;

using Enterprise.Common.Collections;
using Enterprise.Common.ExtensionAlgorithms;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Оболочно-изменяемый <see cref="ObservableCollection{T}" />.
    /// </summary>
    /// <see cref="IShapeShifter{TItem}" />
    [NullIsOkForMembers]
    public class ShapeShiftedObservableCollection<TItem>: ObservableCollection<TItem>, IObservableEnumerable
        where TItem: IShapeShifter<TItem>
    {
        /// <inheritdoc />
        public event Action ItemsChanged = Actions.DoNothing;

        /// <summary>
        /// Заменяет оболочку и содержимое у объектов в коллекции на заданные.
        /// </summary>
        public void ReplaceContentWith(TItem[] newItems)
        {
            ShapeShiftItemsAtBeginning(newItems);

            int currentNodesCount = Count;
            int newNodesCount = newItems.Count();
            int shapeShiftedItemsCount = Math.Min(currentNodesCount, newNodesCount);

            // Example: 5 current items and 3 new ones give shapeShiftedItemsCount 3, so index 3 is
            // removed twice. With 2 current and 4 new, nothing is removed and the last 2 new items
            // are appended.
            while (Count > shapeShiftedItemsCount)
                RemoveAt(newNodesCount);

            this.AddRange(newItems.Skip(shapeShiftedItemsCount));
            ItemsChanged();
        }

        #region Auxiliary methods

        private void ShapeShiftItemsAtBeginning(IEnumerable<TItem> sourceCollection)
        {
            // Pairs each current item with the new item at the same position, and the current item
            // takes that item's shape.
            foreach (var item in CommonAlgorithms.Zip(this, sourceCollection, (target, source) => new {target, source}))
                item.target.TakeShape(item.source);
        }

        #endregion
    }
}
