/*
 * Builds a tree of DependentCheckTreeNodeViewModel objects from recognized-format hierarchy nodes
 * and ties leaf checkboxes to a shared collection of checked ids. The recursion mirrors the
 * Children structure. Each leaf takes its initial state from that collection and, when toggled,
 * adds or removes its format ids and calls checkedIdsChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Common;
using Enterprise.Configuration.FormatRecognizer;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public static class NodeExtensions
    {
        public static IEnumerable<DependentCheckTreeNodeViewModel> ToDependentCheckTreeNodeViewModels<T>(this IEnumerable<T> nodes, ICollection<ulong> checkedIds, Action checkedIdsChanged)
            where T : IRecognizedFormatsHierarchyNode
        {
            // ToList builds every view model now, so each node's handler is attached once rather
            // than on every enumeration.
            return nodes.Select(hierarchyNode => hierarchyNode.GetDependentCheckTreeNodeViewModel(checkedIds, checkedIdsChanged)).ToList();
        }

        private static DependentCheckTreeNodeViewModel GetDependentCheckTreeNodeViewModel(this IRecognizedFormatsHierarchyNode node, ICollection<ulong> checkedIds, Action checkedIdsChanged)
        {
            var treeNode = new DependentCheckTreeNodeViewModel(
                                                                node.Caption,
                                                                node.Children.Select(childNode => childNode.GetDependentCheckTreeNodeViewModel(checkedIds, checkedIdsChanged)).ToList()
                                                              );
            // Only leaves take a state from checkedIds; the initial check tests node.Id, while
            // later toggles write node.FormatIds.
            if (!treeNode.Nodes.Any())
            {
                treeNode.IsChecked = checkedIds.Contains(node.Id);
            }
            treeNode.IsCheckedChanged += () => { if (!treeNode.Nodes.Any()) UpdateCheckedIds(treeNode.IsChecked == true, checkedIds, checkedIdsChanged, node.FormatIds.ToArray()); };

            return treeNode;
        }

        /// <summary>
        /// Example: checking a leaf with ids 5 and 7 while 5 is present adds only 7 and calls
        /// checkedIdsChanged once; unchecking it removes both ids and calls it twice, once per id.
        /// </summary>
        private static void UpdateCheckedIds<TNodeId>(bool isChecked, ICollection<TNodeId> checkedIds, Action checkedIdsChanged, params TNodeId[] ids)
        {
            foreach (var id in ids)
            {
                if (isChecked)
                {
                    if (!checkedIds.Contains(id))
                    {
                        checkedIds.Add(id);
                        checkedIdsChanged();
                    }
                }
                else
                {
                    checkedIds.Remove(id);
                    checkedIdsChanged();
                }   
            }
        }
    }
}
