/*
 * Offers each category found on the document's non-type elements once, sorted by name, as a
 * BuiltInCategory choice. It reads and writes the choice on the rule itself and announces each
 * change through the event aggregator so that dependent filter lists can reload.
 */
using System.Collections.ObjectModel;
using System.Linq;

using Autodesk.Revit.DB;

using DalleTor.Common.Model;
using DalleTor.CommonControls.UI.DisplayModel;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// The category whose parameters a rule's filters offer, chosen from the categories of the
    /// document's elements. The choice is stored on the rule.
    /// </summary>
    public class FilterParametersCategoryComboboxVm : ComboBoxVm<BuiltInCategory>
    {
        private readonly MeasureRule _rule;
        private readonly IEventAggregator _eventAggregator;

        public FilterParametersCategoryComboboxVm(MeasureRule rule, IEventAggregator eventAggregator, Document doc)
        {
            _rule = rule;
            _eventAggregator = eventAggregator;
            // Grouping by the category id keeps one Category per id. The id's value is cast to
            // BuiltInCategory as the item's value, and its string form becomes the item's key.
            AvailableItems = new ObservableCollection<DisplayModel<BuiltInCategory>>(
                new FilteredElementCollector(doc).WhereElementIsNotElementType()
                    .Select(x => x.Category).Where(x => x != null)
                    .GroupBy(x => x.Id.Value).Select(x => x.First()).OrderBy(x => x.Name)
                    .Select(x => new DisplayModel<BuiltInCategory>(x.Id.ToString(), x.Name, (BuiltInCategory)x.Id.Value)));
        }

        /// <summary>
        /// Setting it publishes CategoriesForParametersChangedEvent.
        /// </summary>
        public override BuiltInCategory CurrentItem
        {
            // The rule is the only store, so the box shows whatever the rule already holds.
            get => _rule.FilterParameterCategory;
            set
            {
                _rule.FilterParameterCategory = value;
                OnPropertyChanged(nameof(CurrentItem));
                // Published on every set, even when the value is unchanged.
                _eventAggregator.GetEvent<CategoriesForParametersChangedEvent>().Publish();
            }
        }
    }
}
