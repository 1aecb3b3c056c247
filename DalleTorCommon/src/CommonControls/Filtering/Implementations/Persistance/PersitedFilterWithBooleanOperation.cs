namespace DalleTor.CommonControls.Filtering.Implementations.Persistance
{
    /// <summary>
    /// One saved filter: a parameter, how its value is compared, the value, and how the filter
    /// joins the filters before it.
    /// </summary>
    public class PersitedFilterWithBooleanOperation
    {
        public string ParameterId { get; set; }

        public FilterOperation Operation { get; set; }

        public string Value { get; set; }

        public BooleanOperation BooleanOperation { get; set; }
    }

    public enum FilterOperation
    {
        Equals,
        NotEquals,
        Contains,
        NotContains
    }

    public enum BooleanOperation
    {
        And,
        Or
    }
}
