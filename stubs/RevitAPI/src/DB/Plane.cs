// Stand-in for Revit's API (RevitAPI.dll): a plane by its origin and normal.
namespace Autodesk.Revit.DB
{
    public partial class Plane : GeometryObject
    {
        private Plane(XYZ normal, XYZ origin)
        {
            Normal = normal.Normalize();
            Origin = origin;
        }

        public XYZ Normal { get; }
        public XYZ Origin { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            return new Plane(normal, origin);
        }
    }
}
