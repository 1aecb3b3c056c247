using System.Collections.Generic;

namespace DalleTor.CommonControls.Filtering.Implementations.Persistance
{
    /// <summary>
    /// A saved filter: three filters joined by their boolean operations, e.g. narrowing the member
    /// types a configuration may choose from, or the elements a marking applies to.
    /// </summary>
    public class TypesFilter
    {
        public List<PersitedFilterWithBooleanOperation> Filters { get; set; }
    }
}
