using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers
{
    /// <summary>
    /// The points where picked faces, or the core centre lines of crossing walls, cross the
    /// location line of the wall to split; other walls get none.
    /// </summary>
    public class SplitPointByCoreFacesProvider : IValueProvider<WallInfo, List<XYZ>>
    {
        private const double Tolerance = 1e-6;
        private readonly Wall _wall;
        private readonly List<Tuple<XYZ, XYZ>> _planes;

        private SplitPointByCoreFacesProvider(Wall wall, List<Tuple<XYZ, XYZ>> planes)
        {
            _wall = wall;
            _planes = planes;
        }

        /// <summary>
        /// From the picked planar faces; null when none were picked.
        /// </summary>
        public static SplitPointByCoreFacesProvider Construct(DocumentContainer docH, Wall wall, List<Reference> references)
        {
            List<PlanarFace> faces = references
                .Select(r => docH.Doc.GetElement(r)?.GetGeometryObjectFromReference(r) as PlanarFace)
                .Where(f => f != null).ToList();
            return faces.Count == 0 ? null : new SplitPointByCoreFacesProvider(wall, faces.Select(f => Tuple.Create(f.Origin, f.FaceNormal)).ToList());
        }

        /// <summary>
        /// From the core centre planes of the crossing walls; null when there are none.
        /// </summary>
        public static SplitPointByCoreFacesProvider Construct(DocumentContainer docH, Wall wall, List<Wall> walls)
        {
            List<Tuple<XYZ, XYZ>> planes = walls.Where(w => (w.Location as LocationCurve)?.Curve is Line)
                .Select(w => CorePlane(w, (CoreFaceOffsets(w)[0] + CoreFaceOffsets(w)[1]) / 2)).ToList();
            return planes.Count == 0 ? null : new SplitPointByCoreFacesProvider(wall, planes);
        }

        public List<XYZ> Provide(WallInfo input)
        {
            if (input.Wall.Id != _wall.Id)
                return null;

            return _planes.Select(p => Crossing(input, p.Item1, p.Item2)).Where(t => t.HasValue).Select(t => input.PointAt(t.Value)).ToList();
        }

        /// <summary>
        /// Distance along the wall's line where the plane crosses it; null when parallel.
        /// </summary>
        internal static double? Crossing(WallInfo wall, XYZ origin, XYZ normal)
        {
            XYZ flatNormal = new XYZ(normal.X, normal.Y, 0);
            double along = wall.Direction.DotProduct(flatNormal);
            if (Math.Abs(along) < Tolerance)
                return null;
            return (new XYZ(origin.X, origin.Y, wall.Start.Z) - wall.Start).DotProduct(flatNormal) / along;
        }

        /// <summary>
        /// Offsets of the exterior and the interior core faces from the wall's location line,
        /// towards its exterior; both zero for a wall type without layers.
        /// </summary>
        internal static double[] CoreFaceOffsets(Wall wall)
        {
            CompoundStructure structure = wall.WallType?.GetCompoundStructure();
            if (structure == null || structure.LayerCount == 0)
                return new[] { 0.0, 0.0 };

            IList<CompoundStructureLayer> layers = structure.GetLayers();
            double half = structure.GetWidth() / 2;
            double coreStart = layers.Take(structure.GetFirstCoreLayerIndex()).Sum(l => l.Width);
            double coreEnd = layers.Take(structure.GetLastCoreLayerIndex() + 1).Sum(l => l.Width);
            return new[] { half - coreStart, half - coreEnd };
        }

        /// <summary>
        /// The vertical plane along the wall at the offset towards its exterior: origin and normal.
        /// </summary>
        internal static Tuple<XYZ, XYZ> CorePlane(Wall wall, double offset)
        {
            Curve curve = ((LocationCurve)wall.Location).Curve;
            return Tuple.Create(curve.GetEndPoint(0) + wall.Orientation * offset, wall.Orientation);
        }
    }
}
