// Stand-in for Revit's API (RevitAPI.dll): walls created from an elevation profile, which keep it in their sketch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Sketch : Element
    {
        public CurveArrArray Profile { get; internal set; }
    }

    public partial class Wall
    {
        /// <summary>The sketch of a wall created from a profile; invalid for other walls.</summary>
        public ElementId SketchId { get; private set; } = ElementId.InvalidElementId;

        /// <summary>
        /// The profile is a closed loop of curves in one vertical plane. The wall's location line
        /// runs at the bottom of the profile over its horizontal extent; its height and base offset
        /// follow the profile's vertical extent.
        /// </summary>
        public static Wall Create(Document document, IList<Curve> profile, ElementId wallTypeId, ElementId levelId, bool structural)
        {
            var points = profile.SelectMany(c => new[] { c.GetEndPoint(0), c.GetEndPoint(1) }).ToList();
            XYZ origin = points[0];
            XYZ direction = points.Select(p => new XYZ(p.X - origin.X, p.Y - origin.Y, 0)).FirstOrDefault(v => !v.IsZeroLength())?.Normalize();
            if (direction == null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The profile does not lie in a vertical plane.");

            double minZ = points.Min(p => p.Z);
            double maxZ = points.Max(p => p.Z);
            double minS = points.Min(p => (p - origin).DotProduct(direction));
            double maxS = points.Max(p => (p - origin).DotProduct(direction));
            var baseOrigin = new XYZ(origin.X, origin.Y, minZ);
            Line location = Line.CreateBound(baseOrigin + direction * minS, baseOrigin + direction * maxS);

            double elevation = (document.GetElement(levelId) as Level)?.Elevation ?? 0;
            Wall wall = Create(document, location, wallTypeId, levelId, maxZ - minZ, minZ - elevation, false, structural);

            var loop = new CurveArray();
            foreach (Curve curve in profile)
                loop.Append(curve);
            var sketchProfile = new CurveArrArray();
            sketchProfile.Append(loop);
            wall.SketchId = document.CreateElement(new Sketch { Profile = sketchProfile }).Id;
            return wall;
        }
    }
}
