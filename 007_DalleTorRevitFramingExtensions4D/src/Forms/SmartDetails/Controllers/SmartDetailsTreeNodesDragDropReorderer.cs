using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using DalleTor.Wpf.Extensions.ObservableCollections;
using GongSolutions.Wpf.DragDrop;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    /// <summary>
    /// Orders the Smart Details tree nodes by a configuration's placement order, the node types
    /// being the nodes' tags, and keeps that order when a node is dragged to another place.
    /// Nodes of one type keep their order; nodes whose type the order lacks go last.
    /// </summary>
    public class SmartDetailsTreeNodesDragDropReorderer : IDropTarget
    {
        private readonly List<SmartDetailsTreeNodeType> _placementOrder;

        public SmartDetailsTreeNodesDragDropReorderer(List<SmartDetailsTreeNodeType> placementOrder)
        {
            _placementOrder = placementOrder;
        }

        public ObservableCollectionEx<TreeViewNodeProvider> Reorder(IEnumerable<TreeViewNodeProvider> nodes)
        {
            var result = new ObservableCollectionEx<TreeViewNodeProvider>();
            nodes.OrderBy(GetPlace).ToList().ForEach(result.Add);
            return result;
        }

        public void DragOver(IDropInfo dropInfo)
        {
            if (dropInfo.Data is TreeViewNodeProvider node && dropInfo.TargetCollection is IList<TreeViewNodeProvider> nodes && nodes.Contains(node))
            {
                dropInfo.Effects = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Moves the node to the drop place, then takes the nodes' new order as the placement order.
        /// </summary>
        public void Drop(IDropInfo dropInfo)
        {
            if (!(dropInfo.Data is TreeViewNodeProvider node) || !(dropInfo.TargetCollection is IList<TreeViewNodeProvider> nodes) || !nodes.Contains(node))
            {
                return;
            }

            var insertIndex = dropInfo.InsertIndex;
            var oldIndex = nodes.IndexOf(node);
            if (oldIndex < insertIndex)
            {
                insertIndex--;
            }

            nodes.RemoveAt(oldIndex);
            nodes.Insert(Math.Min(insertIndex, nodes.Count), node);
            var newOrder = nodes.Select(x => Enum.TryParse(x.TAG, out SmartDetailsTreeNodeType nodeType) ? (SmartDetailsTreeNodeType?)nodeType : null)
                .Where(x => x.HasValue).Select(x => x.Value).Distinct().ToList();
            _placementOrder.Clear();
            _placementOrder.AddRange(newOrder);
        }

        private int GetPlace(TreeViewNodeProvider node)
        {
            var place = Enum.TryParse(node.TAG, out SmartDetailsTreeNodeType nodeType) ? _placementOrder.IndexOf(nodeType) : -1;
            return place < 0 ? int.MaxValue : place;
        }
    }
}
