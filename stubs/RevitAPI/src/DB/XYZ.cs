// Stand-in for Revit's API (RevitAPI.dll): a point or vector with its real arithmetic.
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        private const double Tolerance = 1e-9;

        public static readonly XYZ Zero = new XYZ(0, 0, 0);
        public static readonly XYZ BasisX = new XYZ(1, 0, 0);
        public static readonly XYZ BasisY = new XYZ(0, 1, 0);
        public static readonly XYZ BasisZ = new XYZ(0, 0, 1);

        public XYZ() : this(0, 0, 0) { }

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ operator +(XYZ a, XYZ b)
        {
            return new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static XYZ operator -(XYZ a, XYZ b)
        {
            return new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static XYZ operator -(XYZ a)
        {
            return new XYZ(-a.X, -a.Y, -a.Z);
        }

        public static XYZ operator *(XYZ a, double d)
        {
            return new XYZ(a.X * d, a.Y * d, a.Z * d);
        }

        public static XYZ operator *(double d, XYZ a)
        {
            return a * d;
        }

        public static XYZ operator /(XYZ a, double d)
        {
            return new XYZ(a.X / d, a.Y / d, a.Z / d);
        }

        public XYZ Add(XYZ source)
        {
            return this + source;
        }

        public XYZ Subtract(XYZ source)
        {
            return this - source;
        }

        public XYZ Multiply(double value)
        {
            return this * value;
        }

        public XYZ Negate()
        {
            return -this;
        }

        public double DotProduct(XYZ source)
        {
            return X * source.X + Y * source.Y + Z * source.Z;
        }

        public XYZ CrossProduct(XYZ source)
        {
            return new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        }

        public double GetLength()
        {
            return Math.Sqrt(DotProduct(this));
        }

        public XYZ Normalize()
        {
            double length = GetLength();
            return length < Tolerance ? Zero : this / length;
        }

        public double DistanceTo(XYZ source)
        {
            return (this - source).GetLength();
        }

        public bool IsZeroLength()
        {
            return GetLength() < Tolerance;
        }

        public bool IsAlmostEqualTo(XYZ source)
        {
            return IsAlmostEqualTo(source, Tolerance);
        }

        public bool IsAlmostEqualTo(XYZ source, double tolerance)
        {
            return Math.Abs(X - source.X) <= tolerance && Math.Abs(Y - source.Y) <= tolerance && Math.Abs(Z - source.Z) <= tolerance;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F9}, {1:F9}, {2:F9})", X, Y, Z);
        }
    }
}
