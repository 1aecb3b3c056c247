using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using DalleTor.ElementUtils.PartUtilities;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters
{
    /// <summary>
    /// Lets only parts made from a host object be picked.
    /// </summary>
    public class PartInHostObjectFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is Part part && part.GetPartsHost() != null;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
