using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.CompoundStructureExtensions.Classes;
using DalleTor.Revit.UnitUtilities;

namespace Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes
{
    /// <summary>
    /// A host type (a wall type) with its layers, exterior first, each with the wall type linked
    /// to it.
    /// </summary>
    public class HostObjectAttrbutesAndLayerInfo
    {
        public HostObjectAttrbutesAndLayerInfo(HostObjAttributes hostType)
        {
            HostType = hostType;
            CompoundStructure structure = hostType.GetCompoundStructure();
            Layers = Enumerable.Range(0, structure?.LayerCount ?? 0).Select(i => new LayerInfo(hostType.Document, structure, i)).ToList();
        }

        public HostObjAttributes HostType { get; }

        public string Name
        {
            get { return HostType.Name; }
        }

        public List<LayerInfo> Layers { get; }

        /// <summary>
        /// One layer of the host type and the wall type linked to it.
        /// </summary>
        public class LayerInfo : CompoundStructureLayerInfo
        {
            public LayerInfo(Document doc, CompoundStructure structure, int index) : base(structure, index)
            {
                Description = (index + 1) + " (" + Function + ", " + MyUnit.ConvertLengthFromApiToVisibleStringValue(Width, doc) + ")";
            }

            public string Description { get; }
            public WallType LinkedWallType { get; set; }
        }
    }
}
