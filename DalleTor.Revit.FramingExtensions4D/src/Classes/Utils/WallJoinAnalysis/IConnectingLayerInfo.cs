/*
 * Describes a connecting wall layer: its curve, its width and its compound structure layer, plus
 * methods that intersect a curve or project a point.
 */
using DalleTor.CompoundStructureExtensions.Classes;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils.WallJoinAnalysis
{
    public interface IConnectingLayerInfo
    {
        Curve LayerCurve { get; }

        double Width { get; }

        XYZ GetIntersection(Curve curve);

        XYZ Project(XYZ point);

        CompoundStructureLayerInfo GetLayer();
    }
}
