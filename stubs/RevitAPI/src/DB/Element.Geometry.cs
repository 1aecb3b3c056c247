// Stand-in for Revit's API (RevitAPI.dll): element geometry. A wall's is one box-shaped solid centred on its location line, from its length, width and height, standing on its level at its base offset: its volume and centroid are what the stand-in models.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Options
    {
    }

    public partial class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> _objects;

        internal GeometryElement(IEnumerable<GeometryObject> objects)
        {
            _objects = new List<GeometryObject>(objects);
        }

        public IEnumerator<GeometryObject> GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Solid : GeometryObject
    {
        private readonly XYZ _centroid;

        internal Solid(double volume, XYZ centroid)
        {
            Volume = volume;
            _centroid = centroid;
        }

        public double Volume { get; }

        public XYZ ComputeCentroid()
        {
            return _centroid;
        }
    }

    public partial class Element
    {
        /// <summary>Null for an element without geometry, as in Revit.</summary>
        public virtual GeometryElement get_Geometry(Options options)
        {
            return null;
        }
    }

    public partial class Wall
    {
        public override GeometryElement get_Geometry(Options options)
        {
            var curve = (Location as LocationCurve)?.Curve;
            if (curve == null)
                return null;

            double height = get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM)?.AsDouble() ?? 0;
            double baseOffset = get_Parameter(BuiltInParameter.WALL_BASE_OFFSET)?.AsDouble() ?? 0;
            double elevation = (Document?.GetElement(LevelId) as Level)?.Elevation ?? 0;
            XYZ middle = (curve.GetEndPoint(0) + curve.GetEndPoint(1)) / 2;

            var centroid = new XYZ(middle.X, middle.Y, elevation + baseOffset + height / 2);
            return new GeometryElement(new[] { new Solid(curve.Length * Width * height, centroid) });
        }
    }
}
