/*
 * Restricts picking to elements that are model lines.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.ElementUtils.SelectionFilter
{
    /// <summary>
    /// Lets only model lines be picked.
    /// </summary>
    public class ModelLineFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is ModelLine;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            // Every reference check is refused, so a pick of an edge, face or point fails even on
            // a model line.
            return false;
        }
    }
}
