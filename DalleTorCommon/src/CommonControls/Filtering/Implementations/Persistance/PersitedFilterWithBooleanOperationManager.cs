namespace DalleTor.CommonControls.Filtering.Implementations.Persistance
{
    /// <summary>
    /// Moves saved filters into the filters an editor shows, for elements of TElement filtered by
    /// their TParameter values.
    /// </summary>
    public static class PersitedFilterWithBooleanOperationManager<TElement, TParameter>
    {
        /// <summary>
        /// Gives the filter the saved values; with nothing saved the filter is cleared.
        /// </summary>
        public static void SetValuesByConfig(PersitedFilterWithBooleanOperation filter, PersitedFilterWithBooleanOperation config)
        {
            config ??= new PersitedFilterWithBooleanOperation();
            filter.ParameterId = config.ParameterId;
            filter.Operation = config.Operation;
            filter.Value = config.Value;
            filter.BooleanOperation = config.BooleanOperation;
        }
    }
}
