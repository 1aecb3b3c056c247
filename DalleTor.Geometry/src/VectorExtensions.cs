using Autodesk.Revit.DB;

namespace DalleTor.Geometry
{
    /// <summary>
    /// Vector arithmetic on Revit's XYZ and the direction of an element's location line.
    /// </summary>
    public static class VectorExtensions
    {
        /// <summary>
        /// The vector's part that lies in the plane with the given normal.
        /// </summary>
        public static XYZ VectorProjectionOnPlane(this XYZ vector, XYZ planeNormal)
        {
            XYZ normal = planeNormal.Normalize();
            return vector - normal * vector.DotProduct(normal);
        }

        /// <summary>
        /// Determines if both vectors have the same or the opposite direction; a zero vector is
        /// parallel to none.
        /// </summary>
        public static bool AreParallel(this XYZ vector, XYZ other)
        {
            if (vector.IsZeroLength() || other.IsZeroLength())
            {
                return false;
            }

            return VectorUtils.IsVectorsEqualAnySide(vector, other);
        }

        /// <summary>
        /// The unit direction of the element's location line; null when it has none.
        /// </summary>
        public static XYZ GetVectorOfElementLocationLine(this Element element)
        {
            if (element.Location is LocationCurve locationCurve && locationCurve.Curve is Line line)
            {
                return line.Direction;
            }

            return null;
        }
    }
}
