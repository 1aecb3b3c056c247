// Stand-in for Revit's API (RevitAPI.dll): where an element stands.
namespace Autodesk.Revit.DB
{
    public abstract partial class Location
    {
    }

    public partial class LocationCurve : Location
    {
        private Curve _curve;

        public LocationCurve(Element element, Curve curve)
        {
            Element = element;
            _curve = curve;
        }

        internal Element Element { get; }

        public Curve Curve
        {
            get => _curve;
            set
            {
                Element?.Document?.EnsureModifiable();
                _curve = value;
            }
        }
    }

    public partial class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }

        public XYZ Point { get; set; }
        /// <summary>
        /// Read-only in Revit, which turns an element through Rotate, but here any code can set it.
        /// </summary>
        public double Rotation { get; set; }
    }
}
