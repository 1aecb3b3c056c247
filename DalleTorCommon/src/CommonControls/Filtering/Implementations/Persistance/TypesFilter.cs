using System.Collections.Generic;

namespace DalleTor.CommonControls.Filtering.Implementations.Persistance
{
    /// <summary>
    /// The saved filter that narrows the member types a configuration may choose from: three
    /// saved filters, joined by their boolean operations.
    /// </summary>
    public class TypesFilter
    {
        public List<PersitedFilterWithBooleanOperation> Filters { get; set; }
    }
}
