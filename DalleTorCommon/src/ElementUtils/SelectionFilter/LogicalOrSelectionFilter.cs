/*
 * Combines selection filters with OR: an element or reference passes when any filter accepts it,
 * asking the filters in order and stopping at the first one that does.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.ElementUtils.SelectionFilter
{
    /// <summary>
    /// Allows what any one of its filters allows.
    /// </summary>
    public class LogicalOrSelectionFilter : ISelectionFilter
    {
        private readonly ISelectionFilter[] _filters;

        public LogicalOrSelectionFilter(params ISelectionFilter[] filters)
        {
            _filters = filters;
        }

        public bool AllowElement(Element elem)
        {
            // An empty filter list allows nothing, because Any is false on no items.
            return _filters.Any(f => f.AllowElement(elem));
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return _filters.Any(f => f.AllowReference(reference, position));
        }
    }
}
