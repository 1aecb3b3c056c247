using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    /// <summary>
    /// Vectors are equal when they are parallel, in the same or the opposite direction.
    /// </summary>
    public class ParallelVectorEqualityComparer : IEqualityComparer<XYZ>
    {
        public bool Equals(XYZ vector1, XYZ vector2)
        {
            return vector1.Normalize().CrossProduct(vector2.Normalize()).IsZeroLength();
        }

        public int GetHashCode(XYZ vector)
        {
            // Both senses of a direction hash alike: the first non-zero component is made positive.
            XYZ direction = vector.Normalize();
            double sign = Math.Round(direction.X, 6) != 0 ? direction.X : Math.Round(direction.Y, 6) != 0 ? direction.Y : direction.Z;
            if (sign < 0)
                direction = direction.Negate();
            return (Math.Round(direction.X, 6) + "," + Math.Round(direction.Y, 6) + "," + Math.Round(direction.Z, 6)).GetHashCode();
        }
    }
}
