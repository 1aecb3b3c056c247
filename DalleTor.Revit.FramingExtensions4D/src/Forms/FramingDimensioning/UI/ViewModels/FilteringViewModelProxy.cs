using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Autodesk.Revit.DB;

using DalleTor.Common.Filtering.Interfaces;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using DalleTor.Repository.Repositories.Interfaces;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// One filter row of a rule over its saved filter: the row's edits, and a choice that a new list
    /// of filters lacks, are written into the saved filter.
    /// </summary>
    public class FilteringViewModelProxy
    {
        private readonly PersitedFilterWithBooleanOperation _filter;

        /// <summary>
        /// An empty list of available filters is replaced by the repository's list for
        /// fallbackCategoryId; hasNextFilter shows the boolean operation that joins the next row.
        /// </summary>
        public FilteringViewModelProxy(IRepositoryGetForCategory<IFilterBy<Element, Parameter, object>> repository,
            PersitedFilterWithBooleanOperation filter, long fallbackCategoryId,
            IEnumerable<IFilterBy<Element, Parameter, object>> availableFilters, bool hasNextFilter)
        {
            _filter = filter;
            FilterSet = new FilterSetViewModel<Element, Parameter, object>
            {
                Operation = filter.Operation,
                Value = filter.Value,
                BooleanOperation = filter.BooleanOperation,
                ShowBooleanOperation = hasNextFilter
            };
            Init(availableFilters.Any() ? availableFilters : repository.GetForCatagory(fallbackCategoryId));
            FilterSet.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName != nameof(FilterSet.AvailableFilters))
                {
                    Persist();
                }
            };
        }

        public FilterSetViewModel<Element, Parameter, object> FilterSet { get; }

        /// <summary>
        /// Offers the given filters, keeping the saved choice where they hold it.
        /// </summary>
        public void Init(IEnumerable<IFilterBy<Element, Parameter, object>> availableFilters)
        {
            FilterSet.AvailableFilters = new ObservableCollection<IFilterBy<Element, Parameter, object>>(availableFilters);
            FilterSet.SelectedFilter = FilterSet.AvailableFilters.FirstOrDefault(x => x.Guid == _filter.ParameterId);
        }

        private void Persist()
        {
            _filter.ParameterId = FilterSet.SelectedFilter?.Guid;
            _filter.Operation = FilterSet.Operation;
            _filter.Value = FilterSet.Value;
            _filter.BooleanOperation = FilterSet.BooleanOperation;
        }
    }
}
