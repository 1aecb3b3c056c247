/*
 * Holds the Smart Assemblies dimensioning settings as bindable properties: positioning rule, cut
 * joining, hosted element options, per-view detail visibility, split-on-equality flags, priority
 * lists and rebar rules. Load reads the user's XML file through ApplicationData and falls back to
 * a fresh object. It then tops up both priority lists, so any enum item the file lacks still
 * appears. Save writes the whole object back to the same file. The rebar entries are what the
 * rebar tab providers read when they pick their pictures.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using DalleTor.Utilities.AppDomainUtils;
using DalleTor.Wpf.Extensions.Base;
using DalleTor.Wpf.Extensions.ObservableCollections;

using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    /// <summary>
    /// The Smart Assemblies dimensioning settings that the settings tree window edits, kept per
    /// user in SmartAssembliesSettings.xml.
    /// </summary>
    public class SmartAssembliesSettingsVM : BindableBase
    {
        /// <summary>
        /// Load and Save both use this name, so renaming it leaves settings saved under the old
        /// name unread.
        /// </summary>
        private const string FileName = "SmartAssembliesSettings.xml";

        /// <summary>
        /// A new object starts with TopLeftRule and keeps it when the loaded file has no value for
        /// it.
        /// </summary>
        private DimensionPositioningRules _positioningRule = DimensionPositioningRules.TopLeftRule;
        private bool _joinStandartCuts;
        private bool _joinNonStandartCuts;
        private bool _joinStandartAndNonStandartCuts;
        private bool _joinOpeningsInOneLine;
        private double _cutIsOpeningIfBiggerThen;
        private bool _hostedOnlyTotalDimensionSteel;
        private bool _hostedLinesInGeometryArePrioritySteel;
        private bool _hostedOnlyTotalDimensionConrete;
        private bool _hideOldUiOptions;

        /// <summary>
        /// Set by the settings window; not saved.
        /// </summary>
        internal IEventAggregator _eventAggregator;

        public DimensionPositioningRules PositioningRule { get => _positioningRule; set => SetProperty(ref _positioningRule, value); }
        public bool JoinStandartCuts { get => _joinStandartCuts; set => SetProperty(ref _joinStandartCuts, value); }
        public bool JoinNonStandartCuts { get => _joinNonStandartCuts; set => SetProperty(ref _joinNonStandartCuts, value); }
        public bool JoinStandartAndNonStandartCuts { get => _joinStandartAndNonStandartCuts; set => SetProperty(ref _joinStandartAndNonStandartCuts, value); }
        public bool JoinOpeningsInOneLine { get => _joinOpeningsInOneLine; set => SetProperty(ref _joinOpeningsInOneLine, value); }

        /// <summary>
        /// Depth above which a cut is dimensioned as an opening.
        /// </summary>
        public double CutIsOpeningIfBiggerThen { get => _cutIsOpeningIfBiggerThen; set => SetProperty(ref _cutIsOpeningIfBiggerThen, value); }
        public bool HostedOnlyTotalDimensionSteel { get => _hostedOnlyTotalDimensionSteel; set => SetProperty(ref _hostedOnlyTotalDimensionSteel, value); }
        public bool HostedLinesInGeometryArePrioritySteel { get => _hostedLinesInGeometryArePrioritySteel; set => SetProperty(ref _hostedLinesInGeometryArePrioritySteel, value); }
        public bool HostedOnlyTotalDimensionConrete { get => _hostedOnlyTotalDimensionConrete; set => SetProperty(ref _hostedOnlyTotalDimensionConrete, value); }

        /// <summary>
        /// Hides the hosted element and rebar nodes of the settings tree.
        /// </summary>
        public bool HideOldUiOptions { get => _hideOldUiOptions; set => SetProperty(ref _hideOldUiOptions, value); }

        /// <summary>
        /// These are three independent front/side/back flag sets, one per element kind. They are
        /// plain properties, so replacing a whole set raises no change notice; only edits to its
        /// flags do.
        /// </summary>
        public DetailsVisibility VisibilityMainElement { get; set; } = new DetailsVisibility();
        public DetailsVisibility VisibilitySteelDetails { get; set; } = new DetailsVisibility();
        public DetailsVisibility VisibilityConcreteDetails { get; set; } = new DetailsVisibility();

        public SplitOnEqualitySettings MainElementSplitOnEquality { get; set; } = new SplitOnEqualitySettings();
        public SplitOnEqualitySettings HostedSteelSplitOnEquality { get; set; } = new SplitOnEqualitySettings();
        public SplitOnEqualitySettings HostedConcreteSplitOnEquality { get; set; } = new SplitOnEqualitySettings();
        public SplitOnEqualitySettings RebarsSplitOnEquality { get; set; } = new SplitOnEqualitySettings();

        /// <summary>
        /// Load tops up MainElementPriorities.Priorities and DimesnionPrioritys.Priority. Code
        /// reading them after Load therefore finds every listed view and every item type except
        /// Unknown.
        /// </summary>
        public MainElementPriorities MainElementPriorities { get; set; } = new MainElementPriorities();
        public DimensionPriorities DimesnionPrioritys { get; set; } = new DimensionPriorities();
        public RebarSettings RebarSettings { get; set; } = new RebarSettings();

        /// <summary>
        /// The user's saved settings, or the defaults when none are saved; the priority lists get
        /// every item they miss.
        /// </summary>
        public static SmartAssembliesSettingsVM Load()
        {
            // The as cast turns a null or differently typed result into null, and ?? then falls
            // back to the defaults.
            var settings = ApplicationData.DeserializeXml(typeof(SmartAssembliesSettingsVM), FileName, true) as SmartAssembliesSettingsVM
                ?? new SmartAssembliesSettingsVM();
            // Example: a file that lists only ElevationBack, selected, loads as Back selected,
            // followed by Front and Left appended unselected in the order of
            // MainElementPriorities.Views.
            PriorityItem<RevitAssemblyViewType>.AddMissing(settings.MainElementPriorities.Priorities, MainElementPriorities.Views);
            // Every DimensionableItemType value except Unknown is offered, so Unknown is never
            // added here, though an Unknown entry read from the file stays.
            PriorityItem<DimensionableItemType>.AddMissing(settings.DimesnionPrioritys.Priority,
                Enum.GetValues(typeof(DimensionableItemType)).Cast<DimensionableItemType>().Where(x => x != DimensionableItemType.Unknown));
            return settings;
        }

        public void Save()
        {
            // Only public read/write members are written, so the internal event aggregator and the
            // static Views array are not saved.
            ApplicationData.SerializeXml(this, FileName);
        }
    }

    /// <summary>
    /// Whether details are dimensioned in the front, side and back views.
    /// </summary>
    public class DetailsVisibility : BindableBase
    {
        private bool _front;
        private bool _side;
        private bool _back;

        public bool Front { get => _front; set => SetProperty(ref _front, value); }
        public bool Side { get => _side; set => SetProperty(ref _side, value); }
        public bool Back { get => _back; set => SetProperty(ref _back, value); }
    }

    public class SplitOnEqualitySettings : BindableBase
    {
        private bool _splitDimensionsOnEquality;

        /// <summary>
        /// Splits a dimension chain into equal segments shown as one.
        /// </summary>
        public bool SplitDimensionsOnEquality { get => _splitDimensionsOnEquality; set => SetProperty(ref _splitDimensionsOnEquality, value); }
    }

    /// <summary>
    /// One item of a priority list and whether it is chosen.
    /// </summary>
    public class PriorityItem<T> : BindableBase
    {
        private bool _isSelected;

        public T Item { get; set; }
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        /// <summary>
        /// Appends the items the list lacks, unselected, after the saved ones.
        /// </summary>
        public static void AddMissing(IList<PriorityItem<T>> list, IEnumerable<T> items)
        {
            // ToList fixes the missing items before the first Add, so each one is checked only
            // against the list as it was on entry. An item repeated in items is appended once per
            // repeat, and an empty items leaves the list unchanged.
            foreach (T item in items.Where(x => !list.Any(p => Equals(p.Item, x))).ToList())
            {
                // New entries start unselected because IsSelected defaults to false.
                list.Add(new PriorityItem<T> { Item = item });
            }
        }
    }

    /// <summary>
    /// The views of the main element that are dimensioned.
    /// </summary>
    public class MainElementPriorities
    {
        /// <summary>
        /// Front maps to ElevationFront, Side to ElevationLeft and Back to ElevationBack. The
        /// array's order is the order in which Load appends missing views.
        /// </summary>
        internal static readonly RevitAssemblyViewType[] Views =
            { RevitAssemblyViewType.ElevationFront, RevitAssemblyViewType.ElevationLeft, RevitAssemblyViewType.ElevationBack };

        public ObservableCollectionWithItemChangeEvent<PriorityItem<RevitAssemblyViewType>> Priorities { get; set; } =
            new ObservableCollectionWithItemChangeEvent<PriorityItem<RevitAssemblyViewType>>();

        public bool Front()
        {
            return IsSelected(RevitAssemblyViewType.ElevationFront);
        }

        public bool Side()
        {
            return IsSelected(RevitAssemblyViewType.ElevationLeft);
        }

        public bool Back()
        {
            return IsSelected(RevitAssemblyViewType.ElevationBack);
        }

        private bool IsSelected(RevitAssemblyViewType view)
        {
            // True when any entry for the view is selected. A view missing from the list, or
            // listed only unselected, gives false.
            return Priorities.Any(x => x.Item == view && x.IsSelected);
        }
    }

    /// <summary>
    /// Which dimensionable item comes first, and how the notes are placed.
    /// </summary>
    public class DimensionPriorities
    {
        /// <summary>
        /// The list order is the priority order. Load appends missing items after the saved ones,
        /// so the user's order is kept.
        /// </summary>
        public List<PriorityItem<DimensionableItemType>> Priority { get; set; } = new List<PriorityItem<DimensionableItemType>>();
        public NotePositioningSettings NotePositioningSettings { get; set; } = new NotePositioningSettings();
    }

    public class NotePositioningSettings : BindableBase
    {
        private bool _putNoteUnderlines;
        private bool _noteUnderlineTop;
        private bool _noteUnderlineBottom;
        private bool _noteUnderlineLeft;
        private bool _noteUnderlineRight;
        private bool _joinDimensionCorners;

        public bool PutNoteUnderlines { get => _putNoteUnderlines; set => SetProperty(ref _putNoteUnderlines, value); }
        public bool NoteUnderlineTop { get => _noteUnderlineTop; set => SetProperty(ref _noteUnderlineTop, value); }
        public bool NoteUnderlineBottom { get => _noteUnderlineBottom; set => SetProperty(ref _noteUnderlineBottom, value); }
        public bool NoteUnderlineLeft { get => _noteUnderlineLeft; set => SetProperty(ref _noteUnderlineLeft, value); }
        public bool NoteUnderlineRight { get => _noteUnderlineRight; set => SetProperty(ref _noteUnderlineRight, value); }
        public bool JoinDimensionCorners { get => _joinDimensionCorners; set => SetProperty(ref _joinDimensionCorners, value); }
    }

    /// <summary>
    /// Where the dimensions of rebar bars go, by how the bars lie in the view.
    /// </summary>
    public class RebarSettings
    {
        /// <summary>
        /// RebarParallelAndPerpendicularTabProvider reads ParallelToViewPlane and
        /// PerpendicularToViewPlane, RebarParallelBarSetsInViewTabProvider reads
        /// ParallelBarSetsInView, RebarSingleBarInViewTabProvider reads SingleBarInView and
        /// RebarDimRulesTabProvider reads CommonDimensioningInView.
        /// </summary>
        public RebarDimensioningSettings ParallelToViewPlane { get; set; } = new RebarDimensioningSettings();
        public RebarDimensioningSettings PerpendicularToViewPlane { get; set; } = new RebarDimensioningSettings();
        public RebarDimensioningSettings ParallelBarSetsInView { get; set; } = new RebarDimensioningSettings();
        public RebarDimensioningSettings SingleBarInView { get; set; } = new RebarDimensioningSettings();
        public RebarDimensioningSettings CommonDimensioningInView { get; set; } = new RebarDimensioningSettings();
    }

    public class RebarDimensioningSettings : BindableBase
    {
        private RebarDimensionPositioningRules _positioningRule;

        /// <summary>
        /// For the tab pictures only TopLeftRule and BottomRight are told apart; any other value
        /// gives the NS suffix.
        /// </summary>
        public RebarDimensionPositioningRules PositioningRule { get => _positioningRule; set => SetProperty(ref _positioningRule, value); }
    }
}
