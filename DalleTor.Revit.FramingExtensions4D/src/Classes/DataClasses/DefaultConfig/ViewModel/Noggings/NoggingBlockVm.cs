using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;
using DalleTor.Wpf.Extensions.EventsHandlers.WeakAction;
using Autodesk.Revit.DB;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings
{
    /// <summary>
    /// The editor row of a nogging block: the block, the stud type its members take and the
    /// element settings it belongs to. Without an owning nogging row or element it belongs to no
    /// existing element.
    /// </summary>
    public class NoggingBlockVm : RuleParameterProviderBase
    {
        public NoggingBlockVm(NoggingInfoVM ownerNogging, FamilyInstance ownerElement, NoggingBlock block, bool extendEnds,
            StudType studType, ConfigurationType configurationType, bool creatingFrameFromRegularTemplate, TypesFilter typesFilter,
            Document doc, TypeOfNogging typeOfNogging, IEventAggregator eventAggregator, WeakFunc<string, bool> elementBelongsPredicate,
            int? index, HorAdditionalElementVM additionalElementVm, string displayName)
            : base(elementBelongsPredicate)
        {
            Block = block;
            StudsType = studType;
            Index = index;
            AdditionalElementVm = additionalElementVm;
            DisplayName = displayName;
        }

        public NoggingBlock Block { get; }

        public int? Index { get; }

        public HorAdditionalElementVM AdditionalElementVm { get; }

        /// <summary>
        /// The suffix of the row's caption for its index: none without an index or for the first.
        /// </summary>
        public string GetIndexString()
        {
            return Index.HasValue ? NoggingInfoVM.GetRomanNumberFromIndexSkipFirst(Index.Value) : "";
        }
    }
}
