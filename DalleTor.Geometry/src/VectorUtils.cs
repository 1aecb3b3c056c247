using Autodesk.Revit.DB;

namespace DalleTor.Geometry
{
    public static class VectorUtils
    {
        private const double Tolerance = 1e-6;

        /// <summary>
        /// Vectors are equal on any side when they point the same way or opposite ways.
        /// </summary>
        public static bool IsVectorsEqualAnySide(XYZ vector1, XYZ vector2)
        {
            XYZ v1 = vector1.Normalize(), v2 = vector2.Normalize();
            return v1.IsAlmostEqualTo(v2, Tolerance) || v1.IsAlmostEqualTo(v2.Negate(), Tolerance);
        }
    }
}
