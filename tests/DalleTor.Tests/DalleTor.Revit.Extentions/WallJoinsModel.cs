/*
 * Builds the document the wall join tests share: a UI application with the document open, one 0.5
 * ft wall type and one level. It also offers helpers that add straight walls, read a wall's end
 * points and build a pick reference at a point.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DalleTor.Tests.WallJoins
{
    /// <summary>
    /// A stand-in document with one level and a wall type 0.5 ft thick, opened in a UI application.
    /// </summary>
    internal class WallJoinsModel
    {
        public readonly Document Doc = new Document();
        public readonly UIApplication UiApp = new UIApplication(new Application());
        public readonly WallType Type;
        public readonly Level Level;

        public WallJoinsModel()
        {
            UiApp.OpenDocument(Doc);
            Type = Doc.AddElement(new WallType { Name = "Wall 500", Width = 0.5 });
            Level = Doc.AddElement(new Level());
        }

        public Wall Add(double x0, double y0, double x1, double y1, bool structural = true)
        {
            using (var tr = new Transaction(Doc, "add"))
            {
                tr.Start();
                // Every wall is at z = 0 and 10 high with no offset. The last argument marks it
                // structural, which decides which of the type's gaps the manager applies.
                Wall wall = Wall.Create(Doc, Line.CreateBound(new XYZ(x0, y0, 0), new XYZ(x1, y1, 0)), Type.Id, Level.Id, 10, 0, false, structural);
                tr.Commit();
                return wall;
            }
        }

        public static XYZ End(Wall wall, int end)
        {
            // End 0 is the curve's start point and end 1 its end point.
            return ((LocationCurve)wall.Location).Curve.GetEndPoint(end);
        }

        /// <summary>A click on the wall at the point.</summary>
        public static Reference ClickAt(Wall wall, double x, double y)
        {
            // Only the global point is set; the click tests use it to choose the nearer end of the
            // wall.
            return new Reference(wall) { GlobalPoint = new XYZ(x, y, 0) };
        }
    }
}
