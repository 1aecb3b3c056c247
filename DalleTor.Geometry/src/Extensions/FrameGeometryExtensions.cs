using System;
using Autodesk.Revit.DB;

namespace DalleTor.Geometry
{
    /// <summary>
    /// Measures, projections and trims of points and lines in a frame's plane.
    /// </summary>
    public static class FrameGeometryExtensions
    {
        private const double Tolerance = 1e-6;

        /// <summary>
        /// The distance from the point to the other one, measured along the direction; negative
        /// when the other point lies behind.
        /// </summary>
        public static double GetDistance(this XYZ point, XYZ other, XYZ direction)
        {
            return (other - point).DotProduct(direction.Normalize());
        }

        public static Line GetLine(this Curve curve)
        {
            return curve as Line;
        }

        public static XYZ GetStartPoint(this Curve curve)
        {
            return curve.GetEndPoint(0);
        }

        public static XYZ GetMiddlePointOfCurve(this Line line)
        {
            return (line.GetEndPoint(0) + line.GetEndPoint(1)) / 2;
        }

        public static XYZ ProjectOnPlane(this Plane plane, XYZ point)
        {
            return point - plane.Normal * (point - plane.Origin).DotProduct(plane.Normal);
        }

        /// <summary>
        /// The line projected on the plane; null for no line, or when the projection is too short
        /// to be a line.
        /// </summary>
        public static Line LineProjectationOnPlane(this Plane plane, Line line)
        {
            if (line == null)
            {
                return null;
            }

            XYZ start = plane.ProjectOnPlane(line.GetEndPoint(0)), end = plane.ProjectOnPlane(line.GetEndPoint(1));
            return start.DistanceTo(end) < Tolerance ? null : Line.CreateBound(start, end);
        }

        /// <summary>
        /// The point lies on the bound line, within the tolerance.
        /// </summary>
        public static bool IsOnCurve(this Line line, XYZ point, double tolerance)
        {
            return ClosestPoint(line, point).DistanceTo(point) <= tolerance;
        }

        /// <summary>
        /// Both ends of the other line lie on the bound line, within the tolerance.
        /// </summary>
        public static bool IsOnCurve(this Line line, Line other, double tolerance)
        {
            return line.IsOnCurve(other.GetEndPoint(0), tolerance) && line.IsOnCurve(other.GetEndPoint(1), tolerance);
        }

        /// <summary>
        /// The bound lines cross or touch.
        /// </summary>
        public static bool IsCurvesIntersectingInAnyWay(this Line line, Line other)
        {
            XYZ p = line.GetEndPoint(0), d1 = line.GetEndPoint(1) - p;
            XYZ q = other.GetEndPoint(0), d2 = other.GetEndPoint(1) - q;
            XYZ r = p - q;
            double a = d1.DotProduct(d1), e = d2.DotProduct(d2), b = d1.DotProduct(d2), c = d1.DotProduct(r), f = d2.DotProduct(r);
            double denominator = a * e - b * b;
            double s = denominator > Tolerance ? Clamp((b * f - c * e) / denominator) : 0;
            double t = (b * s + f) / e;
            if (t < 0 || t > 1)
            {
                t = Clamp(t);
                s = Clamp((b * t - c) / a);
            }

            return (p + d1 * s).DistanceTo(q + d2 * t) <= Tolerance;
        }

        /// <summary>
        /// The part of the line on the side of the plane its normal points to, or on the other
        /// side when keepNormalSide is false; null when no part is there.
        /// </summary>
        public static Line TrimLineToPlane(this Line line, Plane plane, bool keepNormalSide)
        {
            double sign = keepNormalSide ? 1 : -1;
            XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
            double d0 = sign * (start - plane.Origin).DotProduct(plane.Normal), d1 = sign * (end - plane.Origin).DotProduct(plane.Normal);
            if (d0 >= -Tolerance && d1 >= -Tolerance)
            {
                return line;
            }

            if (d0 < Tolerance && d1 < Tolerance)
            {
                return null;
            }

            XYZ cut = start + (end - start) * (d0 / (d0 - d1));
            return d0 < 0 ? Line.CreateBound(cut, end) : Line.CreateBound(start, cut);
        }

        private static XYZ ClosestPoint(Line line, XYZ point)
        {
            XYZ start = line.GetEndPoint(0), direction = line.GetEndPoint(1) - start;
            return start + direction * Clamp((point - start).DotProduct(direction) / direction.DotProduct(direction));
        }

        private static double Clamp(double value)
        {
            return Math.Max(0, Math.Min(1, value));
        }
    }
}
