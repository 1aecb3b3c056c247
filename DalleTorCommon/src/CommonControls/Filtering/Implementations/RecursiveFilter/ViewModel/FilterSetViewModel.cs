using System.Collections.ObjectModel;
using DalleTor.Common.Filtering.Interfaces;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel
{
    /// <summary>
    /// One filter row: what the elements are filtered by, chosen from the available filters, how
    /// the value is compared, the value, and the boolean operation that joins the next row.
    /// </summary>
    public class FilterSetViewModel<TElement, TBy, TValue> : BindableBase
    {
        private ObservableCollection<IFilterBy<TElement, TBy, TValue>> _availableFilters = new ObservableCollection<IFilterBy<TElement, TBy, TValue>>();
        private IFilterBy<TElement, TBy, TValue> _selectedFilter;
        private FilterOperation _operation;
        private string _value;
        private BooleanOperation _booleanOperation;

        public ObservableCollection<IFilterBy<TElement, TBy, TValue>> AvailableFilters
        {
            get => _availableFilters;
            set => SetProperty(ref _availableFilters, value);
        }

        public IFilterBy<TElement, TBy, TValue> SelectedFilter
        {
            get => _selectedFilter;
            set => SetProperty(ref _selectedFilter, value);
        }

        public FilterOperation Operation
        {
            get => _operation;
            set => SetProperty(ref _operation, value);
        }

        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public BooleanOperation BooleanOperation
        {
            get => _booleanOperation;
            set => SetProperty(ref _booleanOperation, value);
        }

        /// <summary>
        /// False for the last row, which joins nothing.
        /// </summary>
        public bool ShowBooleanOperation { get; set; }
    }
}
