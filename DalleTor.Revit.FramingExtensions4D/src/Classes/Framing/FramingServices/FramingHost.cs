/*
 * Builds a host's layer list from its type's compound structure and later matches the host's parts
 * to those layers. The constructor reads one layer entry per compound layer and classifies each by
 * its position against the core and by its material function. GetSheathingPartsWithLinkInfo then
 * groups the host's parts by their layer index. A type without a compound structure leaves Layers
 * empty.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.ElementUtils.PartUtilities;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    /// <summary>
    /// A host object to frame, with its layers from the exterior: the core is the frame, the
    /// finish and substrate layers outside it are sheathing on that side.
    /// </summary>
    public class FramingHost
    {
        public FramingHost(HostObject host)
        {
            Host = host;
            // The type may not be HostObjAttributes, or it may have no compound structure; either
            // way structure is null and the loop runs zero times.
            var structure = (host.Document.GetElement(host.GetTypeId()) as HostObjAttributes)?.GetCompoundStructure();
            for (int i = 0; i < (structure?.LayerCount ?? 0); i++)
            {
                Layers.Add(new HostObjectLayerConfigVM { LayerIndex = i, FramingLayerType = GetLayerType(structure, i) });
            }
        }

        public HostObject Host { get; }

        public List<HostObjectLayerConfigVM> Layers { get; } = new List<HostObjectLayerConfigVM>();

        /// <summary>
        /// The sheathing layers with their parts, with includeNonAssemblyLayers every layer.
        /// </summary>
        public List<LayerWithLayerLinkInfoAndParts> GetSheathingPartsWithLinkInfo(bool includeNonAssemblyLayers)
        {
            // Parts are read once and then filtered per layer, not queried again for each layer.
            List<Part> parts = Host.GetAllParts();
            // A layer with no matching part still appears, with an empty list.
            return Layers.Where(l => includeNonAssemblyLayers || l.FramingLayerType.IsSheathing())
                .Select(l => new LayerWithLayerLinkInfoAndParts(l, parts.Where(p => p.get_Parameter(BuiltInParameter.DPART_LAYER_INDEX).AsInteger() == l.LayerIndex).ToList()))
                .ToList();
        }

        private static FrameLayerType GetLayerType(CompoundStructure structure, int layerIndex)
        {
            var function = structure.GetLayerFunction(layerIndex);
            bool isBoard = function is MaterialFunctionAssignment.Substrate or MaterialFunctionAssignment.Finish1 or MaterialFunctionAssignment.Finish2;

            // With layers 0 to 4 and a core of 1 to 3, a finish layer 0 gives ExternalSheathing, a
            // substrate layer 4 gives InternalSheathing, and a structure layer 2 gives Frame.
            if (layerIndex < structure.GetFirstCoreLayerIndex())
                return isBoard ? FrameLayerType.ExternalSheathing : FrameLayerType.Other;

            if (layerIndex > structure.GetLastCoreLayerIndex())
                return isBoard ? FrameLayerType.InternalSheathing : FrameLayerType.Other;

            // A core layer whose function is not Structure, such as a membrane, counts as Other.
            return function == MaterialFunctionAssignment.Structure ? FrameLayerType.Frame : FrameLayerType.Other;
        }
    }
}
