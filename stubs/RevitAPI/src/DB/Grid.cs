// Stand-in for Revit's API (RevitAPI.dll): grids, each along its curve.
namespace Autodesk.Revit.DB
{
    public partial class Grid : Element
    {
        public Curve Curve { get; private set; }

        public static Grid Create(Document document, Line line)
        {
            return document.CreateElement(new Grid
            {
                Curve = line,
                Name = "Grid",
                Category = new Category(BuiltInCategory.OST_Grids, "Grids"),
            });
        }
    }
}
