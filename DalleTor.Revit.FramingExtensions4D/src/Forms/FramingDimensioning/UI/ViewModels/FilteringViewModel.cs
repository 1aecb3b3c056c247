/*
 * Builds three filter editors and a category combo for one measure rule, and keeps the editors'
 * filter lists in step with the combo. ChangeFilteringConfig creates a new event aggregator and
 * builds proxies over the model's first three filters, using the list for the rule's filter
 * category. It then creates the combo on the same aggregator and subscribes to its change event.
 * When the combo publishes CategoriesForParametersChangedEvent, the filter list is fetched for the
 * new category, with a fallback to key -1 when that list is empty, and each proxy is
 * re-initialized. Failures in that handler are logged rather than thrown.
 */
using System.Linq;

using Autodesk.Revit.DB;
using System.Collections.ObjectModel;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using DalleTor.Repository.Repositories.Interfaces;
using DalleTor.Common.Filtering.Interfaces;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using System;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class FilteringViewModel : ViewModelBaseForDetails
    {
        public FilteringViewModelProxy Filter1 { get; set; }
        public FilteringViewModelProxy Filter2 { get; set; }
        public FilteringViewModelProxy Filter3 { get; set; }
        public FilterParametersCategoryComboboxVm FilterParametersCategoryComboboxVm { get; set; }
        /// <summary>
        /// Replaced on each ChangeFilteringConfig call, so each configuration's combo and this
        /// handler share their own aggregator.
        /// </summary>
        private IEventAggregator _eventAggregator = new EventAggregator();
        private ObservableCollection<FilterSetViewModel<Element, Parameter, object>> _filterSet = new ObservableCollection<FilterSetViewModel<Element, Parameter, object>>();
        private IRepositoryGetForCategory<IFilterBy<Element, Parameter, object>> _availableParameterFiltersRepository;
        private readonly Document _doc;

        public FilteringViewModel(Document doc)
        {
            _doc = doc;
        }

        public void ChangeFilteringConfig(IRepositoryGetForCategory<IFilterBy<Element, Parameter, object>> availableParameterFiltersRepository,
            TypesFilter filterModel, MeasureRule rule)
        {
            _eventAggregator = new EventAggregator();
            _availableParameterFiltersRepository = availableParameterFiltersRepository;
            // The rule's category enum is cast to long, the key type the repository takes.
            var availableParameterFiltersForRule = availableParameterFiltersRepository.GetForCatagory((long)rule.FilterParameterCategory);

            // The model must hold at least three filters, or the indexing throws. The first two
            // proxies pass true as the last argument and the third passes false.
            Filter1 = new FilteringViewModelProxy(availableParameterFiltersRepository, filterModel.Filters[0], -1, availableParameterFiltersForRule, true);
            Filter2 = new FilteringViewModelProxy(availableParameterFiltersRepository, filterModel.Filters[1], -1, availableParameterFiltersForRule, true);
            Filter3 = new FilteringViewModelProxy(availableParameterFiltersRepository, filterModel.Filters[2], -1, availableParameterFiltersForRule, false);

            FilterParametersCategoryComboboxVm = new FilterParametersCategoryComboboxVm(rule, _eventAggregator, _doc);
            // Subscribing after the proxies and combo exist lets the handler use Filter1 to
            // Filter3 and the combo's CurrentItem.
            _eventAggregator.GetEvent<CategoriesForParametersChangedEvent>().Subscribe(CategoriesForParametersChangedEvent);
        }

        private void CategoriesForParametersChangedEvent()
        {
            try
            {
                var availableParameterFiltersRepositoryFilter = _availableParameterFiltersRepository
                .GetForCatagory((long)FilterParametersCategoryComboboxVm.CurrentItem);

                // Example: if the chosen category yields no filters, the list for key -1 is used
                // instead, so the editors are not left empty by that category.
                if (!availableParameterFiltersRepositoryFilter.Any())
                {
                    availableParameterFiltersRepositoryFilter = _availableParameterFiltersRepository.GetForCatagory(-1);
                }

                Filter1.Init(availableParameterFiltersRepositoryFilter);
                Filter2.Init(availableParameterFiltersRepositoryFilter);
                Filter3.Init(availableParameterFiltersRepositoryFilter);
            }
            catch (Exception ex)
            {
                // After an error the proxies keep the lists they already had.
                DalleTor.Utilities.ErrorLogUtils.ErrorLogger.LogError(ex);
            }
        }
    }
}
