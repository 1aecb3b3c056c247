// Stand-in for Revit's API (RevitAPI.dll): parts made from the layers of a wall, and their division by curves.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; }

        public ElementId HostElementId { get; }
    }

    /// <summary>
    /// A piece of one layer of its source: the wall it was made from, or the part it was divided
    /// from. It spans its wall's location line from Start to End and rises from Bottom to Top.
    /// </summary>
    public partial class Part : Element
    {
        internal ElementId SourceId;
        internal ElementId MakerId = ElementId.InvalidElementId;
        internal XYZ Origin;
        internal XYZ Direction;
        internal double Start, End, Bottom, Top;

        public ICollection<LinkElementId> GetSourceElementIds()
        {
            return new List<LinkElementId> { new LinkElementId(SourceId) };
        }

        /// <summary>The box around the part's face on its wall's location line.</summary>
        public BoundingBoxXYZ get_BoundingBox(View view)
        {
            XYZ a = Origin + Direction * Start, b = Origin + Direction * End;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y), Bottom),
                Max = new XYZ(System.Math.Max(a.X, b.X), System.Math.Max(a.Y, b.Y), Top),
            };
        }
    }

    public partial class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }

    /// <summary>The division of parts; deleting it deletes the parts it made.</summary>
    public partial class PartMaker : Element
    {
        internal List<ElementId> DividedIds = new List<ElementId>();
    }

    public static class PartUtils
    {
        /// <summary>One part for each layer of each wall.</summary>
        public static void CreateParts(Document document, ICollection<ElementId> hostIds)
        {
            foreach (var wall in hostIds.Select(document.GetElement).OfType<Wall>())
            {
                var line = (Line)((LocationCurve)wall.Location).Curve;
                var level = document.GetElement(wall.LevelId) as Level;
                double bottom = (level?.Elevation ?? 0) + (wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET)?.AsDouble() ?? 0);
                double height = wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM)?.AsDouble() ?? 0;
                int layers = wall.WallType?.GetCompoundStructure()?.LayerCount ?? 1;
                for (int i = 0; i < layers; i++)
                {
                    var part = document.CreateElement(new Part { SourceId = wall.Id, Origin = line.GetEndPoint(0), Direction = line.Direction, End = line.Length, Bottom = bottom, Top = bottom + height });
                    part.AddParameter(BuiltInParameter.DPART_LAYER_INDEX, StorageType.Integer, i);
                }
            }
        }

        /// <summary>
        /// The parts made from the element; with includeAllChildren also the parts divided from
        /// them; without includePartsWithAssociatedParts only those not divided further.
        /// </summary>
        public static ICollection<ElementId> GetAssociatedParts(Document document, ElementId elementId, bool includePartsWithAssociatedParts, bool includeAllChildren)
        {
            var parts = new List<Part>();
            var sources = new List<ElementId> { elementId };
            while (sources.Count > 0)
            {
                var children = new FilteredElementCollector(document).OfClass(typeof(Part)).Cast<Part>().Where(p => sources.Contains(p.SourceId)).ToList();
                parts.AddRange(children);
                sources = includeAllChildren ? children.Select(p => p.Id).ToList() : new List<ElementId>();
            }

            return parts.Where(p => includePartsWithAssociatedParts || GetAssociatedPartMaker(document, p.Id) == null).Select(p => p.Id).ToList();
        }

        public static PartMaker GetAssociatedPartMaker(Document document, ElementId elementId)
        {
            return new FilteredElementCollector(document).OfClass(typeof(PartMaker)).Cast<PartMaker>().FirstOrDefault(m => m.DividedIds.Contains(elementId));
        }

        /// <summary>
        /// Cuts each part across its length at each vertical curve and across its height at each
        /// horizontal one; the pieces become new parts.
        /// </summary>
        public static PartMaker DivideParts(Document document, ICollection<ElementId> elementIdsToDivide, ICollection<ElementId> intersectingReferenceIds, IList<Curve> curveArray, ElementId sketchPlaneId)
        {
            var maker = document.CreateElement(new PartMaker { DividedIds = elementIdsToDivide.ToList() });
            foreach (var part in elementIdsToDivide.Select(document.GetElement).OfType<Part>())
            {
                var along = Cuts(part.Start, part.End, curveArray.Where(IsVertical).Select(c => (c.GetEndPoint(0) - part.Origin).DotProduct(part.Direction)));
                var up = Cuts(part.Bottom, part.Top, curveArray.Where(c => !IsVertical(c)).Select(c => c.GetEndPoint(0).Z));
                for (int i = 1; i < along.Count; i++)
                {
                    for (int j = 1; j < up.Count; j++)
                    {
                        var piece = document.CreateElement(new Part { SourceId = part.Id, MakerId = maker.Id, Origin = part.Origin, Direction = part.Direction, Start = along[i - 1], End = along[i], Bottom = up[j - 1], Top = up[j] });
                        piece.AddParameter(BuiltInParameter.DPART_LAYER_INDEX, StorageType.Integer, part.get_Parameter(BuiltInParameter.DPART_LAYER_INDEX).AsInteger());
                    }
                }
            }

            return maker;
        }

        private static bool IsVertical(Curve curve)
        {
            return System.Math.Abs(curve.GetEndPoint(0).Z - curve.GetEndPoint(1).Z) > 1e-9;
        }

        private static List<double> Cuts(double from, double to, IEnumerable<double> cuts)
        {
            return cuts.Where(c => c > from + 1e-9 && c < to - 1e-9).Concat(new[] { from, to }).Distinct().OrderBy(c => c).ToList();
        }
    }
}
