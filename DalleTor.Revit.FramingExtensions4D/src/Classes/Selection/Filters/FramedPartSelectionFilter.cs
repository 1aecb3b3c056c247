using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters
{
    /// <summary>
    /// Lets the parts that hold frames be picked.
    /// </summary>
    public class FramedPartSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Only parts that hold at least one frame can be picked.
            return elem is Part && TotalFrame.GetFrames(elem).Count > 0;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            // References such as faces or edges are never allowed, so only whole elements are
            // picked.
            return false;
        }
    }
}
