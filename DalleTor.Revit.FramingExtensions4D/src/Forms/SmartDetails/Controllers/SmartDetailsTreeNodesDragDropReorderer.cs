using System;
using System.Collections.Generic;
using System.Linq;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using DalleTor.Wpf.Extensions.ObservableCollections;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    /// <summary>
    /// Orders the Smart Details tree nodes by a configuration's placement order, the node types
    /// being the nodes' tags. Nodes of one type keep their order; nodes whose type the order lacks
    /// go last.
    /// </summary>
    public class SmartDetailsTreeNodesDragDropReorderer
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

        private int GetPlace(TreeViewNodeProvider node)
        {
            var place = Enum.TryParse(node.TAG, out SmartDetailsTreeNodeType nodeType) ? _placementOrder.IndexOf(nodeType) : -1;
            return place < 0 ? int.MaxValue : place;
        }
    }
}
