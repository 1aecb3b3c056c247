/*
 * Builds the view model for a settings window laid out as a tree, where each top-level node groups
 * tab providers and each tab provider picks the images shown beside and inside its tab from the
 * current settings. SmartAssembliesTreeWindowVM takes a settings object and attaches one handler
 * to the change notifications of that object and of many nested settings objects, then builds the
 * nodes and their tabs. Whenever any of those objects notifies, SettingsChangeed walks every node
 * and tab and uses reflection to call a public RefreshTabImages method, passing the settings. Tabs
 * without such a method are skipped. The constructor subscribes before InitTabs runs, and InitTabs
 * ends by calling the handler once so that the images match the settings the window opens with.
 */
using System.ComponentModel;
using System.Reflection;

using DalleTor.CommonControls;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DalleTor.Wpf.Extensions.ObservableCollections;

using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using Priority = DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;


namespace DalleTor.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Plain holder for a node's display name, tag and image paths. It does not implement
    /// INotifyPropertyChanged, so its setters raise no change notifications.
    /// </summary>
    public class TreeNodeInfoVM 
    {
        string _displayName;
        string _resourceImage;
        string _previewResourceImage;
        /// <summary>
        /// Image to be Displayed in the Edit Window
        /// </summary>
        public string PreviewResourceImage 
        {
            get { return _previewResourceImage; }
            set { _previewResourceImage = value; }
        }

        /// <summary>
        /// Starts as true, and the constructor does not change it.
        /// </summary>
        bool _isVisible = true;
        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        /// <summary>
        /// Shown Near to the Image
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }



        /// <summary>
        /// image to be displayed on the treeView
        /// </summary>
        public string ResourceImage
        {
            get { return _resourceImage; }
            set { _resourceImage = value; }
        }

        /// <summary>
        /// Public field whose empty-string initializer is always overwritten by the constructor's
        /// tag argument, even when that argument is null.
        /// </summary>
        public string TAG = "";
        /// <summary>
        /// Stores the four values as given, without checks. The preview image is the last
        /// parameter, after the tag.
        /// </summary>
        public TreeNodeInfoVM(string name, string imageResource, string tag,string previewImageResource)
        {
            _displayName = name;
            _resourceImage = imageResource;
            _previewResourceImage = previewImageResource;
            TAG = tag;
        }


    }


    /// <summary>
    /// Tree-window view model that owns the settings object, builds the fixed set of top-level
    /// nodes and keeps tab images in step with the settings through SettingsChangeed.
    /// </summary>
    public class SmartAssembliesTreeWindowVM : TreeWindowVM
    {   
        WPF_DOC_HACk _RDOC;
        public WPF_DOC_HACk RDOC
        {
            get { return _RDOC; }
            set { _RDOC = value; }
        }
        /// <summary>
        /// The constructor replaces this default with the passed settings object. Assigning SAS
        /// later does not move the constructor's event subscriptions, which stay on the original
        /// object, while SettingsChangeed passes whatever SAS holds when it runs.
        /// </summary>
        SmartAssembliesSettingsVM _sas = new SmartAssembliesSettingsVM();
        public SmartAssembliesSettingsVM SAS
        {
            get { return _sas; }
            set { _sas = value; }
        }
        /// <summary>
        /// The sas argument must not be null, because it is dereferenced on the first line.
        /// eventAggregator may be null and is handed to the settings object as is.
        /// </summary>
        public SmartAssembliesTreeWindowVM(SmartAssembliesSettingsVM sas,Prism.Events.IEventAggregator eventAggregator = null)
        {
            // The aggregator is written into the settings before any subscription, so the settings
            // hold it by the time the first change can be observed here.
            sas._eventAggregator = eventAggregator;
            _sas = sas;

            #region Events subscriptions / PropertyChanged
            _sas.PropertyChanged += SettingsChangeed;
            // Only this subscription is guarded. If reaching Priorities throws, for example
            // because an object on the way is null, the failure is swallowed and the remaining
            // subscriptions still run. An exception in any of the unguarded lines below ends the
            // constructor.
            try
            {
                _sas.MainElementPriorities.Priorities.ItemPropertyChanged += SettingsChangeed;
            }
            catch { }

            _sas.VisibilityMainElement.PropertyChanged += SettingsChangeed;

            _sas.VisibilitySteelDetails.PropertyChanged += SettingsChangeed;
            _sas.VisibilityConcreteDetails.PropertyChanged += SettingsChangeed;
            _sas.MainElementSplitOnEquality.PropertyChanged += SettingsChangeed;
            _sas.HostedSteelSplitOnEquality.PropertyChanged += SettingsChangeed;
            _sas.HostedConcreteSplitOnEquality.PropertyChanged += SettingsChangeed;
            _sas.RebarsSplitOnEquality.PropertyChanged += SettingsChangeed;
            _sas.RebarSettings.ParallelToViewPlane.PropertyChanged += SettingsChangeed;
            _sas.RebarSettings.PerpendicularToViewPlane.PropertyChanged += SettingsChangeed;
            _sas.RebarSettings.ParallelBarSetsInView.PropertyChanged += SettingsChangeed;
            _sas.RebarSettings.SingleBarInView.PropertyChanged += SettingsChangeed;
            _sas.RebarSettings.CommonDimensioningInView.PropertyChanged += SettingsChangeed;
            // Attaches the handler only to the priority items present at this moment. Items added
            // to the list later are not subscribed by this code.
            _sas.DimesnionPrioritys.Priority.ForEach(x =>
            {
                x.PropertyChanged += SettingsChangeed;
            });
            _sas.DimesnionPrioritys.NotePositioningSettings.PropertyChanged += SettingsChangeed;
            #endregion

            // add treeView item on top level, + it's tabs
            InitTabs();
        }
        
        
        /// <summary>
        /// Creates every tab provider and node and adds the nodes to TreeNodes in display order:
        /// main element, hosted metal, hosted concrete, smart dimensions, rebar, dimensioning
        /// priority, note positioning. Each provider instance belongs to exactly one node.
        /// </summary>
        private void InitTabs()
        {
            // needed tab providers
            var commonDimInViewTab = new CommonDimensioningInViewTabProvider();
            var dimensioningRulesTab = new DimensioningRulesTabProvider();
            var notStandartCutsTab = new NonStandartCutsTabProvider();
            var standartCutsTab = new StandartCutsTabProvider();
            var openingsTab = new OpeningsTabProvider();
            var mainElementSplitOnEqualityTab = new MeSlitOnEqualityTabProvider();

            var hdCommonDimensioninViewTab = new HdCommonDimensioningInViewTabProvider();
            var hdDimensiningRulesTab = new HdDimensioningRulesTabProvider();
            var hdSplitOnEqualityTab = new HdSlitOnEqualityTabProvider();

            var hmCommenDimensioningViewTab = new HmCommonDimensioningInViewTabProvider();
            var hmDimensioningRulesTab = new HmDimensioningRulesTabProvider();
            var hmSplitOnEqualityTab = new HmSlitOnEqualityTabProvider();

            var smartDimensioningTab = new SmartDimensioningTabProvider();

            // Creation Of Dimensionable Elements Nodes, which will contain proper tabs

            // Main element node
            var mainElementNode = new TreeViewNodeProvider("Main Element Geometry", new ObservableCollectionEx<ITreeViewTabProvider>() { commonDimInViewTab, dimensioningRulesTab, notStandartCutsTab, standartCutsTab, openingsTab, mainElementSplitOnEqualityTab }, "MainElementGeometry");
            // The image is set after construction as a pack URI into this assembly's resources.
            // The third constructor argument is the node's tag string.
            mainElementNode.ImageResourceName = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\MainGeometry.png";


           // Hosted Metal Elements node
            var hdNode = new TreeViewNodeProvider("Hosted Metal Details", new ObservableCollectionEx<ITreeViewTabProvider>() { hdCommonDimensioninViewTab, hdDimensiningRulesTab, hdSplitOnEqualityTab }, "HostedNestedDetails");
            hdNode.ImageResourceName = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\HostedDetails.png";


            // Hosted Concrete Elements node
            var hmNode = new TreeViewNodeProvider("Hosted Concrete Details", new ObservableCollectionEx<ITreeViewTabProvider>() { hmCommenDimensioningViewTab, hmDimensioningRulesTab, hmSplitOnEqualityTab }, "HostedNestedMasses");
            hmNode.ImageResourceName = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\HostedMasses.png";


            // Smart Dimensions node
            var smartDimsNode = new TreeViewNodeProvider("Smart Dimensions", new ObservableCollectionEx<ITreeViewTabProvider>() { smartDimensioningTab }, "SmartDimensions");
            smartDimsNode.ImageResourceName = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\SmartDimensions.png";

            // The order of these Add calls is the order of the top-level nodes in TreeNodes.
            this.TreeNodes.Add(mainElementNode);
            this.TreeNodes.Add(hdNode);
            this.TreeNodes.Add(hmNode);
            this.TreeNodes.Add(smartDimsNode);

            // Rebar can have multiple dimensionable element nodes
            var rebarCommDimsInLongitudinalViewTab = new RebarParallelAndPerpendicularTabProvider();
            // In the rebar node the split-on-equality tab is listed last, so tab order follows
            // that collection rather than the order in which the providers are created here.
            var rebarCommDimsInCrossSectionViewTab = new RebarDimRulesTabProvider();
            var rebarSplitOnEqualityTab = new RebarSplitOnEqualityTabProvider();
            var rebarParallelBarSetsInView = new RebarParallelBarSetsInViewTabProvider();
            var rebarSingleBarInView = new RebarSingleBarInViewTabProvider();
            



            // Rebar Elements Nodes
            var rebarElementNode = new TreeViewNodeProvider("Rebar Bars", new ObservableCollectionEx<ITreeViewTabProvider>() { rebarCommDimsInLongitudinalViewTab, rebarCommDimsInCrossSectionViewTab, rebarParallelBarSetsInView, rebarSingleBarInView, rebarSplitOnEqualityTab }, "Rebar");
            rebarElementNode.ImageResourceName = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\Rebars.png";

            // Rebar Elements
            this.TreeNodes.Add(rebarElementNode);


            // Dimensioning priority node
            var dimPriority = new DimensionPriorityTabProvider();
            var dimPriorityGenSettings = new TreeViewNodeProvider("Dimensioning Priority & Notes", new ObservableCollectionEx<ITreeViewTabProvider>() { dimPriority }, "DimPriority");
            dimPriorityGenSettings.ImageResourceName = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\DimensioningPriority.png";
            this.TreeNodes.Add(dimPriorityGenSettings);

            var notePositioning = new NotePositioningTabProvider();
            var notePositioningGenSettings = new TreeViewNodeProvider("Note Positioning", new ObservableCollectionEx<ITreeViewTabProvider>() { notePositioning }, "NotePositioning");
            notePositioningGenSettings.ImageResourceName = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tree\\NotePositioning.png";
            
            this.TreeNodes.Add(notePositioningGenSettings);
            // These nodes are hidden when HideOldUiOptions is true. The flag is read once at this
            // point, and SettingsChangeed only refreshes images, so a later change to the flag is
            // not re-applied by this code.
            hdNode.IsVisible = !_sas.HideOldUiOptions;
            hmNode.IsVisible = !_sas.HideOldUiOptions;
            rebarElementNode.IsVisible = !_sas.HideOldUiOptions;

            // The handler ignores its sender and event arguments, so calling it with nulls
            // performs one full refresh that sets every tab's starting images.
            this.SettingsChangeed(null, null);
        }


        /// <summary>
        /// Looks up RefreshTabImages by name on each provider's runtime type and invokes it with
        /// SAS as the only argument. A provider without a public method of that name gets null from
        /// GetMethod and is skipped. An ambiguous match or a parameter mismatch throws, and the
        /// inner catch confines that failure to the one tab so the other tabs still refresh.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                foreach (var node in this.TreeNodes)
                {
                    foreach (var tabProvider in node.TabsProvider)
                    {
                        try
                        {
                            // call this method on change of settings so it can modify it's image as it wishes 
                            tabProvider.GetType().GetMethod("RefreshTabImages")?.Invoke(tabProvider, new object[] { SAS });
                        }
                        catch { }
                    }
                }
            }
            catch {  }
        }
    }

    /// <summary>
    /// Tab provider for the dimensioning priority node. Its inner image stays fixed, and its side
    /// image follows the selected priority item.
    /// </summary>
    public class DimensionPriorityTabProvider : TreeViewTabProviderBase
    {
        public DimensionPriorityTabProvider()
        {
            this.TAG = "DimensioningPriority";
            this.DisplayName = "Dimensioning Priority and Notes";

            // image on the right side of treebiew control
            this.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\DimensionPrioritySide.png";

            // image on big settings image
            this.TabInnerImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tabs\\DimensioningPriority.png";
        }


        /// <summary>
        /// Starts from the base name DimensionPrioritySide and appends a two-letter suffix chosen
        /// by the Item of the first selected priority. For example, a selected Rebar item gives
        /// DimensionPrioritySideRB.png. With no selection, or an item type not listed in the
        /// switch, the base name is used unchanged.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string imageName = "DimensionPrioritySide";

                try
                {
                    // Find returns the first priority whose IsSelected is true, or null when none
                    // is selected.
                    var selectedPriority = settings.DimesnionPrioritys.Priority.Find(p => p.IsSelected == true);                    
                    if(selectedPriority != null)
                    {                 
                        switch (selectedPriority.Item)
                        {
                            case Priority.DimensionableItemType.HostedElements:
                                imageName += "HE";
                                break;
                            case Priority.DimensionableItemType.Openings:
                                imageName += "OO";
                                break;
                            case Priority.DimensionableItemType.ClosedLoopHoles:
                                imageName += "HH";
                                break;
                            case Priority.DimensionableItemType.TotalDimenison:
                                imageName += "TD";
                                break;
                            case Priority.DimensionableItemType.CutOpeningByDepth:
                                imageName += "SC";
                                break;
                            case Priority.DimensionableItemType.CutOpeningNonStandart:
                                imageName += "NC";
                                break;
                            case Priority.DimensionableItemType.HostedMasses:
                                imageName += "WS";
                                break;
                            case Priority.DimensionableItemType.HostedSteelElements:
                                imageName += "HS";
                                break;
                            case Priority.DimensionableItemType.CutHole:
                                imageName += "PC";
                                break;
                            case Priority.DimensionableItemType.Rebar:
                                imageName += "RB";
                                break;             
                        }                            
                    }
                        
                }
                catch { }

                // When the lookup above throws, its catch keeps the base name, so the side image
                // falls back to DimensionPrioritySide.png and does not keep the previous one.
                this.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\" + imageName+".png";

            }
            catch { }
        }
        
    }

    /// <summary>
    /// Tab provider for the note positioning node. Its constructor sets only the side image, and
    /// the inner image is assigned on the first refresh.
    /// </summary>
    public class NotePositioningTabProvider : TreeViewTabProviderBase
    {
        public NotePositioningTabProvider()
        {
            this.TAG = "NotesPositioning";
            this.DisplayName = "Note Positioning";

            // image on the right side of treebiew control
            this.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\NotePositioningSide.png";
        }


        /// <summary>
        /// Underline flags count only while PutNoteUnderlines is true, and their letters are
        /// appended in the fixed order T, B, L, R, followed by C for joined corners. For example,
        /// underlines on with top and left set and corners joined gives NotePositioningTLC.png.
        /// Underlines off with corners joined gives NotePositioningC.png.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // determine image to show on the big tab part
                string imageName = "NotePositioning";
                if (settings.DimesnionPrioritys.NotePositioningSettings.PutNoteUnderlines)
                {
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineTop)
                        imageName += "T";
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineBottom)
                        imageName += "B";
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineLeft)
                        imageName += "L";
                    if (settings.DimesnionPrioritys.NotePositioningSettings.NoteUnderlineRight)
                        imageName += "R";
                }
                if (settings.DimesnionPrioritys.NotePositioningSettings.JoinDimensionCorners)
                    imageName += "C";

                imageName += ".png";

                // image on big settings image
                this.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + imageName;
            }
            catch { }
        }

    }

    public class OpeningsSettings
    { 
        string CurrentNode = "Main";
        string CurrentTab = "InView";
    }

    /// <summary>
    /// Tab provider shared by the main element node for dimensioning in view. Its inner image
    /// reflects which of Front, Side and Back are on.
    /// </summary>
    public class CommonDimensioningInViewTabProvider : TreeViewTabProviderBase
    {
        public CommonDimensioningInViewTabProvider()
        {
            this.TAG = "CommonDimensioningInView";
            this.DisplayName = "Common Dimensioning in View";

            // image on the right side of treebiew control
            this.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\CommonDimensioningSide.png";
        }

        /// <summary>
        /// Appends F, S and B in that fixed order for each of Front, Side and Back that returns
        /// true. For example, Front and Back give CommonDimensioningFB.png, and none gives
        /// CommonDimensioning.png. If any call throws, the catch leaves the previous inner image in
        /// place.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // determine image to show on the big tab part
                string imageName = "CommonDimensioning";
                if (settings.MainElementPriorities.Front())
                    imageName += "F";
                if (settings.MainElementPriorities.Side())
                    imageName += "S";
                if (settings.MainElementPriorities.Back())
                    imageName += "B";

                imageName += ".png";

                // image on big settings image
                this.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + imageName;
            }
            catch { }
        }

    }

    /// <summary>
    /// Tab provider whose inner image depends only on the dimension positioning rule in the
    /// settings.
    /// </summary>
    public class DimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public DimensioningRulesTabProvider()
        {
            this.TAG = "DimensioningRules";
            this.DisplayName = "Dimensioning Rules";

            // image on the right side of treebiew control
            this.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\DimensioningRulesSide.png";
        }

        /// <summary>
        /// TopLeftRule gives DimensioningRulesTL.png and NoRule gives DimensioningRulesNS.png. Any
        /// other rule value gives DimensioningRules.png.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // determine image to show on the big tab part
                string imageName = "DimensioningRules";
                if (settings.PositioningRule == DimensionPositioningRules.TopLeftRule)
                    imageName += "TL";
                if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                    imageName += "NS";

                imageName += ".png";

                // image on big settings image
                this.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + imageName;
            }
            catch { }
        }

    }

    /// <summary>
    /// Tab provider for non-standard cuts. Its inner image combines the positioning rule with the
    /// join setting.
    /// </summary>
    public class NonStandartCutsTabProvider : TreeViewTabProviderBase
    {
        public NonStandartCutsTabProvider()
        {
            this.TAG = "NonStandartCuts";
            this.DisplayName = "NonStandardCuts";

            // image on the right side of treebiew control
            this.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\NonStandartCutsSide.png";
        }

        /// <summary>
        /// Reads the same PositioningRule as DimensioningRulesTabProvider, so a change to the rule
        /// updates both tabs' images in the same refresh pass.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // determine image to show on the big tab part
                string imageName = "NonStandartCuts";
                // The rule suffix comes before the join flag. For example, TopLeftRule with
                // joining on gives NonStandartCutsTLJ.png. Any other rule with joining gives
                // NonStandartCutsJ.png.
                if (settings.PositioningRule == DimensionPositioningRules.TopLeftRule)
                    imageName += "TL";
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                    imageName += "NS";
                if (settings.JoinNonStandartCuts)
                    imageName += "J";

                imageName += ".png";

                // image on big settings image
                this.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + imageName;
            }
            catch { }
        }

    }
}
