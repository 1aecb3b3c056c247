using System.Collections.Generic;
using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Sheathing
{
    /// <summary>
    /// A layer of a frame host with its parts.
    /// </summary>
    public class LayerAndParts
    {
        public LayerAndParts(HostObjectLayerConfigVM layer, List<Part> parts)
        {
            Layer = layer;
            Parts = parts;
        }

        public HostObjectLayerConfigVM Layer { get; }

        public List<Part> Parts { get; }

        public bool IsExternalSheathing
        {
            get { return Layer.FramingLayerType == FrameLayerType.ExternalSheathing; }
        }

        public bool IsInternalSheathing
        {
            get { return Layer.FramingLayerType == FrameLayerType.InternalSheathing; }
        }
    }

    /// <summary>
    /// Where a part sits among the layers of its side: IsFirst for the layer next to the frame.
    /// </summary>
    public class PartJoinInfo
    {
        public PartJoinInfo(bool isFirst)
        {
            IsFirst = isFirst;
        }

        public bool IsFirst { get; }
    }
}
