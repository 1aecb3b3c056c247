// Stand-in for Revit's API (RevitAPI.dll): a bound circular arc through three points.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Arc : Curve
    {
        private Arc(XYZ[] endPoints, double length)
        {
            EndPoints = endPoints;
            _length = length;
        }

        private readonly double _length;

        public override double Length
        {
            get { return _length; }
        }

        /// <summary>The arc from end0 to end1 that passes through pointOnArc.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ a = end0 - pointOnArc, b = end1 - pointOnArc;
            XYZ normal = a.CrossProduct(b);
            if (normal.IsZeroLength())
                throw new ArgumentException("The points lie on one line.");
            // Circumcentre of the three points.
            XYZ center = pointOnArc + (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(normal) / (2 * normal.DotProduct(normal));
            double radius = center.DistanceTo(end0);
            XYZ u = (end0 - center).Normalize(), v = (end1 - center).Normalize(), n = normal.Normalize().Negate();
            double angle = Math.Atan2(u.CrossProduct(v).DotProduct(n), u.DotProduct(v));
            if (angle < 0)
                angle += 2 * Math.PI;
            return new Arc(new[] { end0, end1 }, radius * angle);
        }
    }
}
