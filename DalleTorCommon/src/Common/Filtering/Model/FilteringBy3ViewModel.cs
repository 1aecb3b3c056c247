using System.Linq;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;

namespace DalleTor.Common.Filtering.Model
{
    /// <summary>
    /// The three filter rows an editor shows for elements of TElement, filtered by the TValue values
    /// of their TParameter parameters.
    /// </summary>
    public class FilteringBy3ViewModel<TElement, TParameter, TValue>
    {
        public FilterSetViewModel<TElement, TParameter, TValue> Filter1 { get; } = new FilterSetViewModel<TElement, TParameter, TValue>();

        public FilterSetViewModel<TElement, TParameter, TValue> Filter2 { get; } = new FilterSetViewModel<TElement, TParameter, TValue>();

        public FilterSetViewModel<TElement, TParameter, TValue> Filter3 { get; } = new FilterSetViewModel<TElement, TParameter, TValue>();

        /// <summary>
        /// The three rows as they are saved.
        /// </summary>
        public TypesFilter ToTypesFilter()
        {
            return new TypesFilter
                {
                    Filters = new[] { Filter1, Filter2, Filter3 }.Select(x => new PersitedFilterWithBooleanOperation
                    {
                        ParameterId = x.SelectedFilter?.Guid,
                        Operation = x.Operation,
                        Value = x.Value,
                        BooleanOperation = x.BooleanOperation
                    }).ToList()
                };
        }
    }
}
