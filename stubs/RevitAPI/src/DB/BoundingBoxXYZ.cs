// Stand-in for Revit's API (RevitAPI.dll): an axis-aligned box.
namespace Autodesk.Revit.DB
{
    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }
}
