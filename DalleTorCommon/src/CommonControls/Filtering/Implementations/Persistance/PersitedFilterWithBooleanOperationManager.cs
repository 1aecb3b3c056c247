using System.Linq;
using DalleTor.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;

namespace DalleTor.CommonControls.Filtering.Implementations.Persistance
{
    /// <summary>
    /// Moves saved filters into the filter rows an editor shows, for elements of TElement filtered
    /// by their TParameter values.
    /// </summary>
    public static class PersitedFilterWithBooleanOperationManager<TElement, TParameter>
    {
        /// <summary>
        /// Gives the row the saved values, choosing the saved filter among the row's available ones;
        /// with nothing saved the row is cleared.
        /// </summary>
        public static void SetValuesByConfig(FilterSetViewModel<TElement, TParameter, object> filter, PersitedFilterWithBooleanOperation config)
        {
            config ??= new PersitedFilterWithBooleanOperation();
            filter.SelectedFilter = filter.AvailableFilters.FirstOrDefault(x => x.Guid == config.ParameterId);
            filter.Operation = config.Operation;
            filter.Value = config.Value;
            filter.BooleanOperation = config.BooleanOperation;
        }
    }
}
