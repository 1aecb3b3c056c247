// Stand-in for Revit's API (RevitAPI.dll): bound curves and lines with their real geometry.
using System;

namespace Autodesk.Revit.DB
{
    public abstract class GeometryObject
    {
    }

    public abstract partial class Curve : GeometryObject
    {
        protected XYZ[] EndPoints;

        public bool IsBound
        {
            get { return EndPoints != null; }
        }

        public virtual XYZ GetEndPoint(int index)
        {
            if (!IsBound)
                throw new InvalidOperationException("The curve is unbound.");
            if (index != 0 && index != 1)
                throw new ArgumentOutOfRangeException(nameof(index));
            return EndPoints[index];
        }

        public abstract double Length { get; }
    }

    public partial class Line : Curve
    {
        private Line(XYZ origin, XYZ direction, XYZ[] endPoints)
        {
            Origin = origin;
            Direction = direction;
            EndPoints = endPoints;
        }

        public XYZ Origin { get; }
        public XYZ Direction { get; }

        public override double Length
        {
            get { return IsBound ? EndPoints[0].DistanceTo(EndPoints[1]) : double.PositiveInfinity; }
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            // Revit throws ArgumentsInconsistentException here; this stub throws
            // System.ArgumentException.
            if (endpoint1.IsAlmostEqualTo(endpoint2))
                throw new ArgumentException("Curve length is too small for Revit's tolerance.");
            return new Line(endpoint1, (endpoint2 - endpoint1).Normalize(), new[] { endpoint1, endpoint2 });
        }

        public static Line CreateUnbound(XYZ origin, XYZ direction)
        {
            return new Line(origin, direction.Normalize(), null);
        }
    }
}
