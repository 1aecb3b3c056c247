using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DalleTor.GeometryAnalyzer.ValueObjects
{
    /// <summary>
    /// A closed profile given as its first corner and the edge vectors that lead from each corner
    /// to the next; the last vector leads back to the first corner.
    /// </summary>
    public class ProfileByVectors
    {
        public ProfileByVectors(XYZ origin, List<XYZ> vectors)
        {
            Origin = origin;
            Vectors = vectors;
        }

        public XYZ Origin { get; }
        public List<XYZ> Vectors { get; }

        /// <summary>
        /// The corners, from the first one on.
        /// </summary>
        public List<XYZ> GetPoints()
        {
            var points = new List<XYZ> { Origin };
            for (int i = 0; i < Vectors.Count - 1; i++)
            {
                points.Add(points[i] + Vectors[i]);
            }

            return points;
        }

        /// <summary>
        /// The edges as lines, one per vector.
        /// </summary>
        public List<Curve> GetCurves()
        {
            List<XYZ> points = GetPoints();
            var curves = new List<Curve>();
            for (int i = 0; i < points.Count; i++)
            {
                curves.Add(Line.CreateBound(points[i], points[(i + 1) % points.Count]));
            }

            return curves;
        }
    }
}
