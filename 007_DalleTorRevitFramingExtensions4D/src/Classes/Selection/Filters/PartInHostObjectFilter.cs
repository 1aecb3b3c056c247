using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters
{
    /// <summary>
    /// Lets the parts of host objects be picked.
    /// </summary>
    public class PartInHostObjectFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is Part;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
