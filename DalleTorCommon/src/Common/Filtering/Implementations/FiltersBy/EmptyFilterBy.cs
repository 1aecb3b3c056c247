using DalleTor.Common.Filtering.Interfaces;

namespace DalleTor.Common.Filtering.Implementations.FiltersBy
{
    /// <summary>
    /// The "none" choice of a filter list: filters by nothing.
    /// </summary>
    public class EmptyFilterBy<TElement, TBy> : IFilterBy<TElement, TBy, object>
    {
        public string Guid
        {
            get { return System.Guid.Empty.ToString(); }
        }

        public string Name
        {
            get { return "-- None --"; }
        }
    }
}
