using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using DalleTor.Geometry;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters
{
    /// <summary>
    /// Accepts family instances whose location line is parallel to one of the given vectors.
    /// </summary>
    public class LocationLineParallelToVectorsFilter : ISelectionFilter
    {
        private readonly List<XYZ> _vectors;

        public LocationLineParallelToVectorsFilter(IEnumerable<XYZ> vectors)
        {
            _vectors = vectors.ToList();
        }

        public bool AllowElement(Element element)
        {
            XYZ direction = element is FamilyInstance ? element.GetVectorOfElementLocationLine() : null;
            return direction != null && _vectors.Any(direction.AreParallel);
        }

        /// <summary>
        /// Only whole elements can be picked.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
