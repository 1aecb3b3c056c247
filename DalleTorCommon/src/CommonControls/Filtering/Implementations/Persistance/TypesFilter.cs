using System.Collections.Generic;

namespace DalleTor.CommonControls.Filtering.Implementations.Persistance
{
    /// <summary>
    /// Three saved filters, joined by their boolean operations.
    /// </summary>
    public class TypesFilter
    {
        public List<PersitedFilterWithBooleanOperation> Filters { get; set; }
    }
}
