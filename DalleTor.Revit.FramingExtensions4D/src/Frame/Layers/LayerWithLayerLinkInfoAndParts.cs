using System.Collections.Generic;
using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Sheathing;

namespace DalleTor.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>
    /// A layer of a frame host, as its frame host links it, with the parts made from it.
    /// </summary>
    public class LayerWithLayerLinkInfoAndParts : LayerAndParts
    {
        public LayerWithLayerLinkInfoAndParts(HostObjectLayerConfigVM layer, List<Part> parts) : base(layer, parts)
        {
            LayerWithLinkInfo = new LayerLinkInfo { LayerWithLinkInfo = layer };
        }

        public LayerLinkInfo LayerWithLinkInfo { get; }
    }

    public class LayerLinkInfo
    {
        public HostObjectLayerConfigVM LayerWithLinkInfo { get; set; }
    }
}
