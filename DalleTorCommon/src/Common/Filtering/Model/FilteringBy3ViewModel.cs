using DalleTor.CommonControls.Filtering.Implementations.Persistance;

namespace DalleTor.Common.Filtering.Model
{
    /// <summary>
    /// The three filters an editor shows for elements of TElement, filtered by the TValue values of
    /// their TParameter parameters.
    /// </summary>
    public class FilteringBy3ViewModel<TElement, TParameter, TValue>
    {
        public PersitedFilterWithBooleanOperation Filter1 { get; } = new PersitedFilterWithBooleanOperation();

        public PersitedFilterWithBooleanOperation Filter2 { get; } = new PersitedFilterWithBooleanOperation();

        public PersitedFilterWithBooleanOperation Filter3 { get; } = new PersitedFilterWithBooleanOperation();

        /// <summary>
        /// The three filters to save.
        /// </summary>
        public TypesFilter ToTypesFilter() => new TypesFilter { Filters = [Filter1, Filter2, Filter3] };
    }
}
