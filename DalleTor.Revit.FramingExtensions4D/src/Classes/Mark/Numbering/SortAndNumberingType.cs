/*
 * Sorting and numbering options with fixed values 0 to 5. Each is tied to a localized label key
 * and default text through the Localized attribute.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Mark.Numbering
{
    public enum SortAndNumberingType
    {
        /// <summary>
        /// Unlike the other options, this one writes a position for CNC marks instead of sorting.
        /// </summary>
        [Localized("labelWritePossitionForCncMark", "Write Position for CNC Mark")]
        WritePossitionForCncMark = 0,

        [Localized("labelSortStrConnectionsByMark", "Sort Structural Connections by Mark")]
        SortStrConnectionsByMark = 1,
        
        [Localized("labelSortStrFramingById", "Sort Structural Framing by Id")]
        SortStrFramingById = 2,

        /// <summary>
        /// The member name says wall mark, but its label reads Sort Structural Framing by Mark.
        /// </summary>
        [Localized("labelSortStrFramingByWallMark", "Sort Structural Framing by Mark")]
        SortStrFramingByWallMark = 3,

        [Localized("labelSortStrFramingByAssemblyName", "Sort Structural Framing by Assembly Name")]
        SortStrFramingByAssemblyName = 4,
         
        [Localized("labelSortStructuralFramingFromStartToEnd", "Sort Structural Framing from Start to End")]
        SortStructuralFramingFromStartToEnd = 5
    }
}
