using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters
{
    /// <summary>
    /// Lets the openings of walls, such as doors and windows, be picked.
    /// </summary>
    public class OpeningSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is FamilyInstance instance && instance.Host is Wall;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
