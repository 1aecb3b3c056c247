using Autodesk.Revit.DB;

namespace DalleTor.Geometry.Extensions
{
    public static class LineExtensions
    {
        /// <summary>
        /// The same line, translated so that it starts at the point.
        /// </summary>
        public static Line MoveTo(this Line line, XYZ point)
        {
            XYZ translation = point - line.GetEndPoint(0);
            return Line.CreateBound(point, line.GetEndPoint(1) + translation);
        }
    }
}
