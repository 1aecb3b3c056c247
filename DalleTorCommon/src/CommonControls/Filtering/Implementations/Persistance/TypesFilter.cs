namespace DalleTor.CommonControls.Filtering.Implementations.Persistance
{
    /// <summary>
    /// The saved filter that narrows the member types a configuration may choose from.
    /// </summary>
    public class TypesFilter
    {
    }
}
