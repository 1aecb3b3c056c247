/*
 * Builds the settings tree of a configuration window over either a part configuration or a
 * sheathing configuration. The constructor keeps the configuration, subscribes to its property
 * changes, then InitTabs picks one of two builders by the object's runtime type. Each builder
 * appends a fixed sequence of TreeViewNodeProvider nodes to the inherited TreeNodes, and each node
 * holds tab providers whose Data points into that same configuration. Icon paths come from
 * GLOBAL_STATE at build time. Later, the configuration's VisibilityChanged event shows or hides
 * nodes and tabs, and each property change runs SettingsChanged to refresh tab images by
 * reflection.
 */
using System;
using System.ComponentModel;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DalleTor.Repository.Configuration;
using DalleTor.SplitExtentions;
using DalleTor.Utilities.ErrorLogUtils;
using DalleTor.Wpf.Extensions.ObservableCollections;
using DalleTor.Revit.FramingExtensions4D.Config;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;
using Ac.Mui;
using System.Reflection;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// T must be a reference type with a parameterless constructor that implements both
    /// configuration interfaces. Only PartConfigurationVM and SheathingConfigurationVM instances
    /// get nodes from this class, since InitTabs matches on those runtime types; any other T adds
    /// no nodes here.
    /// </summary>
    public class PartOrSheathingConfigurationTreeWindowVM<T> : TreeWindowVM
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        /// <summary>
        /// Root of the tab image folders used by the part builder. It is a WPF pack URI into
        /// resources compiled into this assembly, and the builder appends a subfolder such as
        /// SheatingDimensions\ or L\Outer-Corner-Inner-Sheating\, each ending in a backslash.
        /// </summary>
        private const string PartTabImagesBasePath =
            @"pack://application:,,,/" +
            "DalleTor.Revit.FramingExtensions4D;" +
            @"component\" +
            @"Forms\PartConfiguration\Resources\" +
            @"NonSheathingParts\Images\Tabs\";

        /// <summary>
        /// Same root for the sheathing builder, without the NonSheathingParts segment. In the
        /// sheathing builder only the V connection tabs take a path from it; the other sheathing
        /// tabs are dedicated provider classes that receive no path here.
        /// </summary>
        private const string SheathingTabImagesBasePath =
            @"pack://application:,,,/" +
            "DalleTor.Revit.FramingExtensions4D;" +
            @"component\" +
            @"Forms\PartConfiguration\Resources\" +
            @"Images\Tabs\";

        /// <summary>
        /// The argument defaults to null. With null nothing is subscribed, the type switch in
        /// InitTabs matches no case, and no nodes are added.
        /// </summary>
        public PartOrSheathingConfigurationTreeWindowVM(T effectiveConfigurationVm = null)
        {
            EffectiveConfigurationVm = effectiveConfigurationVm;

            // Subscribes only when the configuration raises PropertyChanged. Any change, whatever
            // the property name, then triggers a full image refresh across all tabs.
            if (EffectiveConfigurationVm is INotifyPropertyChanged propertyChanged)
            {
                propertyChanged.PropertyChanged += SettingsChanged;
            }

            // Runs after EffectiveConfigurationVm is set and after the subscription, because the
            // builders read sub-settings from it and the closing SettingsChanged call passes it to
            // each tab.
            InitTabs();
        }

        #region Methods

        /// <summary>
        /// Set once in the constructor. The same instance is the Data source of every node and tab,
        /// and it is the argument of every RefreshTabImages call.
        /// </summary>
        public T EffectiveConfigurationVm { get; }

        /// <summary>
        /// Recomputed from GLOBAL_STATE on every read, so each node icon gets the folder for the
        /// current frame host type and tool. Two tests give four folders, all under
        /// NonSheathingParts\ and ending in Tree\. A non-wall host with IsSteelTool() true gives
        /// ImagesFloorMetal, and with false gives ImagesFloorWood. A WALL host with true gives
        /// ImagesM, and with false gives Images. For example, WALL and false yields
        /// ...Resources\NonSheathingParts\Images\Tree\, to which a builder appends a file name such
        /// as OpeningTree.png.
        /// </summary>
        private static string TreeImagesBasePathPartConf
        {
            get
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE_ENUM.WALL)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return
                        @"pack://application:,,,/" +
                        "DalleTor.Revit.FramingExtensions4D;" +
                        @"component\" +
                        @"Forms\PartConfiguration\Resources\" +
                        @"NonSheathingParts\ImagesFloorMetal\Tree\";
                    }

                    return
                    @"pack://application:,,,/" +
                    "DalleTor.Revit.FramingExtensions4D;" +
                    @"component\" +
                    @"Forms\PartConfiguration\Resources\" +
                    @"NonSheathingParts\ImagesFloorWood\Tree\";
                }

                if (GLOBAL_STATE.IsSteelTool())
                {
                    return
                    @"pack://application:,,,/" +
                    "DalleTor.Revit.FramingExtensions4D;" +
                    @"component\" +
                    @"Forms\PartConfiguration\Resources\" +
                    @"NonSheathingParts\ImagesM\Tree\";
                }

                return
                @"pack://application:,,,/" +
                "DalleTor.Revit.FramingExtensions4D;" +
                @"component\" +
                @"Forms\PartConfiguration\Resources\" +
                @"NonSheathingParts\Images\Tree\";
            }
        }

        /// <summary>
        /// Makes the same four-way choice as TreeImagesBasePathPartConf, without the
        /// NonSheathingParts segment. For a non-wall host with IsSteelTool() false it yields
        /// ...Resources\ImagesFloorWood\Tree\.
        /// </summary>
        private static string TreeImagesBasePathSheathingConf
        {
            get
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE_ENUM.WALL)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return
                        @"pack://application:,,,/" +
                        "DalleTor.Revit.FramingExtensions4D;" +
                        @"component\" +
                        @"Forms\PartConfiguration\Resources\" +
                        @"ImagesFloorMetal\Tree\";
                    }

                    return
                    @"pack://application:,,,/" +
                    "DalleTor.Revit.FramingExtensions4D;" +
                    @"component\" +
                    @"Forms\PartConfiguration\Resources\" +
                    @"ImagesFloorWood\Tree\";
                }

                if (GLOBAL_STATE.IsSteelTool())
                {
                    return
                    @"pack://application:,,,/" +
                    "DalleTor.Revit.FramingExtensions4D;" +
                    @"component\" +
                    @"Forms\PartConfiguration\Resources\" +
                    @"ImagesM\Tree\";
                }

                return
                @"pack://application:,,,/" +
                "DalleTor.Revit.FramingExtensions4D;" +
                @"component\" +
                @"Forms\PartConfiguration\Resources\" +
                @"Images\Tree\";
            }
        }

        /// <summary>
        /// Builds the tree once and then does the first image refresh. Any exception is logged and
        /// not rethrown, so the window model is still constructed and holds whatever nodes were
        /// added before the failure.
        /// </summary>
        private void InitTabs()
        {
            var isVisibleTreeTab = true;

            try
            {
                // The L, V and T nodes and the start-end tabs start visible only when the host is
                // a WALL or GLOBAL_SETTINGS.OPEN_ALL_TREE is set. For example, a non-wall host
                // with OPEN_ALL_TREE false gives false. The visibility handlers then keep those
                // items hidden, because they AND this value in.
                isVisibleTreeTab = GLOBAL_STATE.FRAME_HOST_TYPE == FRAME_HOST_TYPE_ENUM.WALL ||
                                   GLOBAL_SETTINGS.OPEN_ALL_TREE;

                // Pattern matching on the runtime type lets one generic class serve both
                // configurations. Null, or any other type, matches no case, so no builder runs.
                switch (EffectiveConfigurationVm)
                {
                    case PartConfigurationVM partConfigurationVm:

                        InitTabsPartConfiguration(partConfigurationVm, isVisibleTreeTab);
                        break;

                    case SheathingConfigurationVM sheatingConfigurationVm:

                        InitTabsSheathingConfiguration(sheatingConfigurationVm, isVisibleTreeTab);
                        break;
                }

                // Runs the image refresh once by hand, because no property has changed yet.
                // SettingsChanged does not read the null sender or args.
                SettingsChanged(null, null);
            }
            catch (Exception ex)
            {
                // Errors from either builder or from the first refresh end here and are only
                // logged.
                ErrorLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the part tree in this fixed order: dimensions, layout, division profile, mark,
        /// opening, L, V, free end, T and Cnc nailing. Each node is built from generic tab
        /// providers whose image folder lies under PartTabImagesBasePath. The local visibility
        /// handler at the end captures isVisibleTreeOrTab, so that value stays fixed for the life
        /// of these nodes.
        /// </summary>
        private void InitTabsPartConfiguration(PartConfigurationVM partConfigurationVm,
            bool isVisibleTreeOrTab)
        {
            // Called before any tab is created. The visibility handler is subscribed only at the
            // end of this method, so any VisibilityChanged raised during this call does not reach
            // it.
            partConfigurationVm.InitDisplayAttributes();

            //Sheathing Dimensions
            var sheathingDimensionSettingsTab =
                new GenericMouseMoveChangeImageTabProviderBase
                ("SheathingDimensionsTree_Tab1",
                Localization.GetString("globalCaptionPartDimensions"),
                PartTabImagesBasePath + @"SheatingDimensions\", "SheathingDimensionsTree_Tab1");
            // The tab and its node both point Data at the same SheatingDimensionSettings instance.
            sheathingDimensionSettingsTab.Data = partConfigurationVm.SheatingDimensionSettings;
            var sheathingDimensionsTreeNodeCaption = Localization.GetString("globalCaptionPartDimensions");
            var sheathingDimensionSettingsTabList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                sheathingDimensionSettingsTab
                };

            // Every node follows the same pattern: a caption, a tab list and a key string go to
            // the constructor, then an icon path and Data are set on the provider before it is
            // added.
            var sheathingDimensionsTreeNodeProvider =
                        new TreeViewNodeProvider
                        (sheathingDimensionsTreeNodeCaption,
                        sheathingDimensionSettingsTabList,
                        "SheatingDimensions");

            sheathingDimensionsTreeNodeProvider.ImageResourceName = TreeImagesBasePathPartConf + "SheathingDimensionsTree.png";
            sheathingDimensionsTreeNodeProvider.Data = partConfigurationVm.SheatingDimensionSettings;
            // The order of these Add calls is the order of the nodes in TreeNodes.
            TreeNodes.Add(sheathingDimensionsTreeNodeProvider);

            var nonSheathingLayoutTab = new GenericMouseMoveChangeImageTabProviderBase
                ("SheathingLayoutTabSingleLayer",
                FramingLocalizationUtils.GetString("globalCaptionPartLayout"),
                PartTabImagesBasePath + @"SheathingLayout\", "Sheathing_LayoutTree_Tab1");

            nonSheathingLayoutTab.Data = partConfigurationVm.SheatingLayoutSettings;
            // The layout node pairs the generic layout tab with a split settings tab. That tab's
            // Data is the separate SplitSettings object, not the layout settings.
            var sheathingLayoutSplitTab = new SplitSettingsTabProvider();

            // A null SplitS is replaced with a new SplitSettings before the split tab binds to it,
            // so the tab never receives a null inner object. This writes into the configuration
            // itself.
            if (partConfigurationVm.SplitSettings.SplitS == null)
            {
                partConfigurationVm.SplitSettings.SplitS = new SplitSettings();
            }

            sheathingLayoutSplitTab.Data = partConfigurationVm.SplitSettings;

            var sheathingLayoutSingleLayerTabsList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    nonSheathingLayoutTab,
                    sheathingLayoutSplitTab
                };

            var sheathingLayoutCaption = Localization.GetString("globalCaptionPartLayout");

            var sheathingLayoutTreeNodeProvider = new TreeViewNodeProvider
                (sheathingLayoutCaption,
                sheathingLayoutSingleLayerTabsList,
                "SheathingLayout");

            sheathingLayoutTreeNodeProvider.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            sheathingLayoutTreeNodeProvider.Data = partConfigurationVm.SheatingLayoutSettings;
            TreeNodes.Add(sheathingLayoutTreeNodeProvider);

            // Division profile reuses the layout tab's image folder and its
            // Sheathing_LayoutTree_Tab1 key. It also binds to the same SheatingLayoutSettings, so
            // the layout and profile nodes share one object.
            var profileSingleLayerTab = new GenericMouseMoveChangeImageTabProviderBase
                  ("DivisionProfileSingleLayerTab",
                  FramingLocalizationUtils.GetString("globalCaptionDivisionProfile"),
                  PartTabImagesBasePath + @"SheathingLayout\", "Sheathing_LayoutTree_Tab1");

            profileSingleLayerTab.Data = partConfigurationVm.SheatingLayoutSettings;

            var profileSingleLayerTabsList = new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        profileSingleLayerTab
                    };

            var profileCaption = Localization.GetString("globalCaptionDivisionProfile");

            //Division Profile
            var profileTreeNodeProvider = new TreeViewNodeProvider
                (profileCaption,
                profileSingleLayerTabsList,
                "DivisionProfile");

            // The profile, mark and Cnc nailing nodes all reuse SheathingLayoutTree.png as their
            // icon.
            profileTreeNodeProvider.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            profileTreeNodeProvider.Data = partConfigurationVm.SheatingLayoutSettings;
            TreeNodes.Add(profileTreeNodeProvider);

            // Sheathing Mark
            var sheathingMarkTab = new GenericMouseMoveChangeImageTabProviderBase
                ("SheatingMarkTabSingleLayer",
                FramingLocalizationUtils.GetString("globalCaptionSheathingMark"),
                PartTabImagesBasePath + @"Mark\", "Sheathing_MarkTree_Tab1");
            sheathingMarkTab.Data = partConfigurationVm.SheatingMarkSettings;

            var sheathingMarkCaption = Localization.GetString("globalCaptionSheathingMark");
            var sheathingMakTabsSettingsList = new ObservableCollectionEx<ITreeViewTabProvider>()
            {
                sheathingMarkTab
            };

            var sheathingMarkNodeProvider = new TreeViewNodeProvider
                (sheathingMarkCaption,
                sheathingMakTabsSettingsList,
                "SheathingMark");

            sheathingMarkNodeProvider.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            sheathingMarkNodeProvider.Data = partConfigurationVm.SheatingMarkSettings;
            TreeNodes.Add(sheathingMarkNodeProvider);
            //END Sheathing Mark

            // Sheathing Opening
            var singleLayerOpeningOffsetTab = new GenericMouseMoveChangeImageTabProviderBase
                ("AdditionalOpeningOffsetTabTabSingleLayer",
                FramingLocalizationUtils.GetString("globalCaptionOpening"),
                PartTabImagesBasePath + @"Opening\", "Sheathing_OpeningTree_Tab1");
            // The opening tab and its node both bind to AdditionalOpeningOffsets.
            singleLayerOpeningOffsetTab.Data = partConfigurationVm.AdditionalOpeningOffsets;

            var openingCaption = Localization.GetString("globalCaptionOpening");
            var openingTabsSettingsList = new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    singleLayerOpeningOffsetTab
                };

            var openingNodeProvider = new TreeViewNodeProvider
                (openingCaption,
                openingTabsSettingsList,
                "Opening");

            openingNodeProvider.ImageResourceName = TreeImagesBasePathPartConf + "OpeningTree.png";
            openingNodeProvider.Data = partConfigurationVm.AdditionalOpeningOffsets;
            TreeNodes.Add(openingNodeProvider);

            //END Sheathing Opening

            // L Conection
            GenericMouseMoveChangeImageTabProviderBase lOuterCornerTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSettingsTabSingleLayer",
                        Localization.GetString("globalCaptionOuterCorner"),
                        PartTabImagesBasePath + @"L\Outer-Corner-Inner-Sheating\", "LConnectionTree_Tab1");

            // Each corner tab binds to its own sub-object of LConnectionSettings, while the node
            // below binds to the whole LConnectionSettings.
            lOuterCornerTab.Data = partConfigurationVm.LConnectionSettings.OuterCorner;

            GenericMouseMoveChangeImageTabProviderBase lInnerCornerTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ( "PartConnectionSettingsTabSingleLayer",
                        Localization.GetString("globalCaptionInnerInnerCorner"),
                        PartTabImagesBasePath + @"L\Inner-Corner-Inner-Sheating\", "LConnectionTree_Tab2");

            lInnerCornerTab.Data = partConfigurationVm.LConnectionSettings.InnerCorner;

            // The list puts the inner corner tab first, though the outer one was built first. List
            // order, not creation order, sets the tab order.
            var lConnectionTabList =
                new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        lInnerCornerTab,
                        lOuterCornerTab
                    };

            var lConnectionCaption = Localization.GetString("globalCaptionLConnection");

            var lConnectionNode = new TreeViewNodeProvider(lConnectionCaption,
                lConnectionTabList, "LOutterCornerInner");

            lConnectionNode.ImageResourceName = TreeImagesBasePathPartConf + "LConnectionTree.png";
            lConnectionNode.Data = partConfigurationVm.LConnectionSettings;
            // Set now from isVisibleTreeOrTab alone. The handler later recomputes it as that value
            // AND IsLConnectionVisible.
            lConnectionNode.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(lConnectionNode);

            // V Connection
            GenericMouseMoveChangeImageTabProviderBase vOuterCornerTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ( "PartConnectionSettingsTabSingleLayer",
                        Localization.GetString("globalCaptionOuterCorner"),
                        PartTabImagesBasePath + @"V\Outer-Corner-Inner-Sheating\", "LConnectionTree_Tab1");

            // V connection mirrors the L block, using V image folders and VConnectionSettings. Its
            // tabs reuse the LConnectionTree_Tab1 and LConnectionTree_Tab2 keys.
            vOuterCornerTab.Data = partConfigurationVm.VConnectionSettings.OuterCorner;

            GenericMouseMoveChangeImageTabProviderBase vInnerCornerTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSettingsTabSingleLayer",
                        Localization.GetString("globalCaptionInnerInnerCorner"),
                        PartTabImagesBasePath + @"V\Inner-Corner-Inner-Sheating\", "LConnectionTree_Tab2");

            vInnerCornerTab.Data = partConfigurationVm.VConnectionSettings.InnerCorner;

            var vConnectionTabList = new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        vInnerCornerTab,
                        vOuterCornerTab
                    };

            var vConnectionCaption = Localization.GetString("globalCaptionVConnectionTree");

            var vConnectionNode = new TreeViewNodeProvider(vConnectionCaption,
                        vConnectionTabList, "VOutterCornerInner");

            vConnectionNode.ImageResourceName = TreeImagesBasePathPartConf + "VConnectionTree.png";
            vConnectionNode.Data = partConfigurationVm.VConnectionSettings;
            vConnectionNode.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(vConnectionNode);

            // Free End Connection Sheathing
            var totallyFreeStartEndInnerTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                         ("PartConnectionSettingsTabSingleLayer",
                        Localization.GetString("globalCaptionStartEndConnection"),
                        PartTabImagesBasePath + @"EndConnection\Start-End-Connection-Inner\",
                        "EndConnectionTree_Tab1");

            totallyFreeStartEndInnerTab.Data = partConfigurationVm.FreeEndConnectionSettings.StartEndConnectionSheatingSettings;
            // Of the three free end tabs, only this start-end tab is set from isVisibleTreeOrTab.
            // The free start tab, the free end tab and the node are not set here.
            totallyFreeStartEndInnerTab.IsVisible = isVisibleTreeOrTab;

            var totallyFreeStartTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                         ("PartConnectionSingleSettingsTabSingleLayer",
                         FramingLocalizationUtils.GetString("globalCaptionFreeEndStart"),
                        PartTabImagesBasePath + @"EndConnection\" + @"Free-End-Outer-Inner\",
                        "EndConnectionTree_Tab3");

            // The free start and free end tabs each bind to their own sub-object of
            // FreeEndConnectionSettings, and the node binds to the whole object.
            totallyFreeStartTab.Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings;

            var totallyFreeEndTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSingleSettingsTabSingleLayer",
                         Localization.GetString("globalCaptionFreeEndEnd"),
                        PartTabImagesBasePath + @"EndConnection\" +
                            @"Free-End-End-Outer-Inner\",
                            "EndConnectionTree_Tab4");

            totallyFreeEndTab.Data = partConfigurationVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings;

            // Tab order is start-end, then free start, then free end.
            var freeEndTabList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    totallyFreeStartEndInnerTab,
                    totallyFreeStartTab,
                    totallyFreeEndTab
                };

            var freeEndTreeCaptionText = Localization.GetString("globalCaptionFreeEndConnection");

            var freeConnectionNode = new TreeViewNodeProvider(freeEndTreeCaptionText,
                freeEndTabList, "FConnection");

            freeConnectionNode.ImageResourceName = TreeImagesBasePathPartConf + "EndConnectionTree.png";
            freeConnectionNode.Data = partConfigurationVm.FreeEndConnectionSettings;
            TreeNodes.Add(freeConnectionNode);
            //END Free End Connection Sheathing

            // T Connection
            var tConnectionTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSettingsTabSingleLayer",
                        Localization.GetString("globalCaptionTConnection"),
                        PartTabImagesBasePath + @"T\", "TConnectionTree_Tab1");

            // Unlike the other connections, the single T tab binds to the whole
            // TConnectionSettings, the same object as its node.
            tConnectionTab.Data = partConfigurationVm.TConnectionSettings;

            var tConnectionCaption = Localization.GetString("globalCaptionTConnection");

            var tConnectionTabList =
                new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        tConnectionTab
                    };

            var tConnectionNode = new TreeViewNodeProvider(tConnectionCaption,
                tConnectionTabList, "TConnection");

            tConnectionNode.ImageResourceName = TreeImagesBasePathPartConf + "TConnectionTree.png";
            tConnectionNode.Data = partConfigurationVm.TConnectionSettings;
            // The T node starts from isVisibleTreeOrTab, like the L and V nodes.
            tConnectionNode.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(tConnectionNode);
            //END T Connection

            // Cnc settings
            var cncNailingTab =
                        new Tabs.Cnc.CncNailingTab
                        ()
                        {
                            DisplayName = Localization.GetString("globalCaptionPartCncNailing"),
                            Data = partConfigurationVm.CncNailingSettings
                        };

            var cncNailingCaption = Localization.GetString("globalCaptionPartCncNailing");

            var cncNailingTabList =
                new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        cncNailingTab
                    };

            var cncNailingNode = new TreeViewNodeProvider(cncNailingCaption,
                cncNailingTabList, "SheathingCncNailing");

            cncNailingNode.ImageResourceName = TreeImagesBasePathPartConf + "SheathingLayoutTree.png";
            cncNailingNode.Data = partConfigurationVm.CncNailingSettings;
            // This node depends only on GLOBAL_SETTINGS.OPEN_ALL_TREE, not on the host type. The
            // visibility handler never touches it, so it keeps this value.
            cncNailingNode.IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE;
            TreeNodes.Add(cncNailingNode);
            //END Cnc settings

            partConfigurationVm.VisibilityChanged += OnViewModelOnVisibilityChanged;

            // A local function, so it can capture the node and tab variables and
            // isVisibleTreeOrTab from this call. It only reassigns IsVisible and never rebuilds
            // the tree.
            void OnViewModelOnVisibilityChanged(object sender, PartConfigurationVM.VisibilityChangedEventArgs args)
            {
                var settings = args.VisibilitySettings;

                // The node-level flags for L, V and T are ANDed with isVisibleTreeOrTab, so the
                // event can hide these nodes but cannot show them when the host rule hides them.
                // The corner tabs follow their own flags alone. For example, with
                // isVisibleTreeOrTab false and IsLConnectionVisible true, the L node stays hidden.
                lConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsLConnectionVisible;
                lOuterCornerTab.IsVisible = settings.IsLConnectionOuterCornerVisible;
                lInnerCornerTab.IsVisible = settings.IsLConnectionInnerCornerVisible;

                vConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsVConnectionVisible;
                vOuterCornerTab.IsVisible = settings.IsVConnectionOuterCornerVisible;
                vInnerCornerTab.IsVisible = settings.IsVConnectionInnerCornerVisible;

                tConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsTConnectionVisible;

                // The free end node follows IsEndConnectionVisible alone, while its start-end tab
                // is also gated by isVisibleTreeOrTab.
                freeConnectionNode.IsVisible = settings.IsEndConnectionVisible;
                totallyFreeStartEndInnerTab.IsVisible = isVisibleTreeOrTab && settings.IsStartEndConnectionVisible;
                totallyFreeStartTab.IsVisible = settings.IsFreeStartConnectionVisible;
                totallyFreeEndTab.IsVisible = settings.IsFreeEndConnectionVisible;

            }
        }

        /// <summary>
        /// Builds the sheathing tree in the same node order as the part builder. It uses dedicated
        /// provider classes that split most nodes into inner and outer sheathing tabs. Its handler
        /// gates each inner or outer tab by both the side flag and, for connections, the corner
        /// flag.
        /// </summary>
        private void InitTabsSheathingConfiguration(
            SheathingConfigurationVM sheathingConfigVm, bool isVisibleTreeOrTab)
        {
            // Each sub-setting is prepared before any tab binds to it. Dimensions and L pass
            // false, V passes true, and the rest are called without arguments.
            sheathingConfigVm.SheatingDimensionSettings.InitDisplayAttributes(false);

            sheathingConfigVm.LConnectionSettings.InitDisplayAttributes(false);
            sheathingConfigVm.VConnectionSettings.InitDisplayAttributes(true);
            sheathingConfigVm.TConnectionSettings.InitDisplayAttributes();

            sheathingConfigVm.FreeEndConnectionSettings.InitDisplayAttributes();
            sheathingConfigVm.SheatingLayoutSettings.InitDisplayAttributes();
            sheathingConfigVm.SheatingMarkSettings.InitDisplayAttributes();
            sheathingConfigVm.AdditionalOpeningOffsets.InitDisplayAttributes();

            //Sheathing Dimensions
            var sheathingDimensionSettingsTab = new SheatingDimensionsTabProvider();
            sheathingDimensionSettingsTab.Data = sheathingConfigVm.SheatingDimensionSettings;
            var sheathingDimensionsTreeNodeCaption = Localization.GetString("globalCaptionSheatingDimensions");
            var sheathingDimensionSettingsTabList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    sheathingDimensionSettingsTab
                };

            var sheathingDimensionsTreeNodeProvider =
                        new TreeViewNodeProvider
                        (sheathingDimensionsTreeNodeCaption,
                        sheathingDimensionSettingsTabList,
                        "SheatingDimensions");

            sheathingDimensionsTreeNodeProvider.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingDimensionsTree.png";
            sheathingDimensionsTreeNodeProvider.Data = sheathingConfigVm.SheatingDimensionSettings;
            TreeNodes.Add(sheathingDimensionsTreeNodeProvider);//END Sheathing Dimensions

            // Sheathing Layout
            var layoutInnerTabProvider = new SheatingLayoutInnerTabProvider();
            // The layout tabs bind to the InnerSheathing and OuterSheathing halves of
            // SheatingLayoutSettings, while the node binds to the whole object.
            layoutInnerTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing;
            var layoutOuterTabProvider = new SheatingLayoutOuterTabProvider();
            layoutOuterTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing;

            var layoutInnerOuterTabsList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    layoutInnerTabProvider,
                    layoutOuterTabProvider
                };

            var sheathingLayoutCaption = Localization.GetString("globalCaptionSheathingLayout");

            var sheathingLayoutTreeNodeProvider = new TreeViewNodeProvider
                (sheathingLayoutCaption,
                layoutInnerOuterTabsList,
                "SheathingLayout");

            sheathingLayoutTreeNodeProvider.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            sheathingLayoutTreeNodeProvider.Data = sheathingConfigVm.SheatingLayoutSettings;
            TreeNodes.Add(sheathingLayoutTreeNodeProvider);

            var profileCaption = Localization.GetString("globalCaptionDivisionProfile");

            var divisionProfileInnerTabProvider = new DivisionProfileInnerTabProvider();
            // The division profile tabs bind to the same inner and outer layout objects as the
            // layout tabs, so both nodes share one pair of objects.
            divisionProfileInnerTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.InnerSheathing;
            var divisionProfileOuterTabProvider = new DivisionProfileOuterTabProvider();
            divisionProfileOuterTabProvider.Data = sheathingConfigVm.SheatingLayoutSettings.OuterSheathing;

            var divisionProfileInnerOuterTabsList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    divisionProfileInnerTabProvider,
                    divisionProfileOuterTabProvider
                };

            var profileTreeNodeProvider = new TreeViewNodeProvider
                (profileCaption,
                divisionProfileInnerOuterTabsList,
                "DivisionProfile");

            profileTreeNodeProvider.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            profileTreeNodeProvider.Data = sheathingConfigVm.SheatingLayoutSettings;
            TreeNodes.Add(profileTreeNodeProvider);
            //END Division Profile

            // Sheathing Mark
            var markInnerTab = new SheatingMarkInnerTabProvider();
            // The mark node, and the opening node after it, follow the same inner/outer split over
            // SheatingMarkSettings and AdditionalOpeningOffsets.
            markInnerTab.Data = sheathingConfigVm.SheatingMarkSettings.InnerSheathing;
            var markOuterTab = new SheatingMarkOuterTabProvider();
            markOuterTab.Data = sheathingConfigVm.SheatingMarkSettings.OuterSheathing;

            var sheathingMarkCaption = Localization.GetString("globalCaptionSheathingMark");
            var sheathingMarkCaptionTabsList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    markInnerTab,
                    markOuterTab
                };

            var sheathingMarkNodeProvider = new TreeViewNodeProvider
                (sheathingMarkCaption,
                sheathingMarkCaptionTabsList,
                "SheathingMark");

            sheathingMarkNodeProvider.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            sheathingMarkNodeProvider.Data = sheathingConfigVm.SheatingMarkSettings;
            TreeNodes.Add(sheathingMarkNodeProvider);
            //END Sheathing Mark

            // Sheathing Opening
            var offsetInner = new AdditionalOpeningOffsetInnerTabProvider();
            offsetInner.Data = sheathingConfigVm.AdditionalOpeningOffsets.InnerSheathing;
            var offsetOuter = new AdditionalOpeningOffsetOutterTabProvider();
            offsetOuter.Data = sheathingConfigVm.AdditionalOpeningOffsets.OuterSheathing;

            var openingCaption = Localization.GetString("globalCaptionOpening");
            var openingTabsSettingsList = new ObservableCollectionEx<ITreeViewTabProvider>()
                {
                    offsetInner,
                    offsetOuter
                };

            var openingNodeProvider = new TreeViewNodeProvider
                (openingCaption,
                openingTabsSettingsList,
                "Opening");

            openingNodeProvider.ImageResourceName = TreeImagesBasePathSheathingConf + "OpeningTree.png";
            openingNodeProvider.Data = sheathingConfigVm.AdditionalOpeningOffsets;
            TreeNodes.Add(openingNodeProvider);
            //END Sheathing Opening

            // L Conection
            var lOuterCornerInnerTab = new LOutterCornerInnerTabProvider();
            // There are four L tabs, one per combination of corner and side, and each binds to its
            // own sub-object of LConnectionSettings.
            lOuterCornerInnerTab.Data = sheathingConfigVm.LConnectionSettings.OuterCornerInnerSheatingSettings;
            var lOuterCornerOuterTab = new LOuterCornerOuterTabProvider();
            lOuterCornerOuterTab.Data = sheathingConfigVm.LConnectionSettings.OuterCornerOuterSheatingSettings;

            var lInnerCornerOuterTab = new LInnerCornerOuterTabProvider();
            lInnerCornerOuterTab.Data = sheathingConfigVm.LConnectionSettings.InnerCornerOuterSheatingSettings;
            var lInnerCornerInnerTab = new LInnerCornerInnerTabProvider();
            lInnerCornerInnerTab.Data = sheathingConfigVm.LConnectionSettings.InnerCornerInnerSheatingSettings;

            // T Connection
            var connectionTabProvider = new ConnectionTabProvider();

            // Created here but only placed in a list under the T node further down. It binds to
            // TConnectionSettings.Settings, not to the whole TConnectionSettings that the node
            // holds.
            connectionTabProvider.Data = sheathingConfigVm.TConnectionSettings.Settings;

            var lConnectionCaptionText = Localization.GetString("globalCaptionLConnection");

            // The inner sheathing tabs (outer corner, then inner corner) come first, followed by
            // the outer sheathing tabs. The V list below repeats this order.
            var lConnectionTabList =
                new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        lOuterCornerInnerTab,
                        lInnerCornerInnerTab,
                        lOuterCornerOuterTab,
                        lInnerCornerOuterTab
                    };

            var lConnectionNode = new TreeViewNodeProvider(lConnectionCaptionText,
                lConnectionTabList, "LOutterCornerInner"
                );
            lConnectionNode.ImageResourceName = TreeImagesBasePathSheathingConf + "LConnectionTree.png";
            lConnectionNode.Data = sheathingConfigVm.LConnectionSettings;
            lConnectionNode.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(lConnectionNode);

            // The V tabs use the generic provider with PartConnectionSettingsTab as the first
            // argument, without the SingleLayer suffix used by the part builder. Their folders lie
            // under SheathingTabImagesBasePath.
            GenericMouseMoveChangeImageTabProviderBase vOuterCornerInnerTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSettingsTab",
                        Localization.GetString("globalCaptionOuterInnerSheating"),
                        SheathingTabImagesBasePath + @"V\Outer-Corner-Inner-Sheating\", "LConnectionTree_Tab1");

            vOuterCornerInnerTab.Data = sheathingConfigVm.VConnectionSettings.OuterCornerInnerSheatingSettings;

            GenericMouseMoveChangeImageTabProviderBase vOuterCornerOuterTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSettingsTab",
                        Localization.GetString("globalCaptionOuterOutterSheating"),
                        SheathingTabImagesBasePath + @"V\Outer-Corner-Outer-Sheating\", "LConnectionTree_Tab3");

            vOuterCornerOuterTab.Data = sheathingConfigVm.VConnectionSettings.OuterCornerOuterSheatingSettings;

            GenericMouseMoveChangeImageTabProviderBase vInnerConerOuterTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSettingsTab",
                        Localization.GetString("globalCaptionInnerOuterSheating"),
                        SheathingTabImagesBasePath + @"V\Inner-Corner-Outer-Sheating\", "LConnectionTree_Tab4");

            vInnerConerOuterTab.Data = sheathingConfigVm.VConnectionSettings.InnerCornerOuterSheatingSettings;

            GenericMouseMoveChangeImageTabProviderBase vInnerCornerInnerTab =
                        new GenericMouseMoveChangeImageTabProviderBase
                        ("PartConnectionSettingsTab",
                        Localization.GetString("globalCaptionInnerInnerSheating"),
                        SheathingTabImagesBasePath + @"V\Inner-Corner-Inner-Sheating\", "LConnectionTree_Tab2");

            vInnerCornerInnerTab.Data = sheathingConfigVm.VConnectionSettings.InnerCornerInnerSheatingSettings;

            var vConnectionTabList = new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        vOuterCornerInnerTab,
                        vInnerCornerInnerTab,
                        vOuterCornerOuterTab,
                        vInnerConerOuterTab
                    };

            var vConnectionCaption = Localization.GetString("globalCaptionVConnectionTree");

            var vConnectionNode = new TreeViewNodeProvider(vConnectionCaption,
                        vConnectionTabList, "VOutterCornerInner");

            vConnectionNode.ImageResourceName = TreeImagesBasePathSheathingConf + "VConnectionTree.png";
            vConnectionNode.Data = sheathingConfigVm.VConnectionSettings;
            // Same initial rule as the L node: visible only for WALL hosts or when OPEN_ALL_TREE
            // is set.
            vConnectionNode.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(vConnectionNode);

            // Free End Connection Sheathing Settings
            var freeStartEndInnerTab = new FreeStartEndInner();
            freeStartEndInnerTab.Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionInnerSheatingSettings;
            // Both start-end tabs start from isVisibleTreeOrTab; the free start and free end tabs
            // are not set here.
            freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab;

            var freeStartEndOuterTab = new FreeStartEndOuter();
            freeStartEndOuterTab.Data = sheathingConfigVm.FreeEndConnectionSettings.StartEndConnectionOuterSheatingSettings;
            freeStartEndOuterTab.IsVisible = isVisibleTreeOrTab;

            var totallyFreeStartTabProvider = new FreeEndStartTabProvider();

            totallyFreeStartTabProvider.Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndConnectionSheatingSettings;

            var totallyFreeEndTabProvider = new FreeEndEndTabProvider();

            totallyFreeEndTabProvider.Data = sheathingConfigVm.FreeEndConnectionSettings.FreeEndEndConnectionSheatingSettings;

            // Tab order is start-end inner, start-end outer, free start, free end.
            var freeEndTabList = new ObservableCollectionEx<ITreeViewTabProvider>
                {
                    freeStartEndInnerTab,
                    freeStartEndOuterTab,
                    totallyFreeStartTabProvider,
                    totallyFreeEndTabProvider
                };

            var freeEndTreeCaptionText = Localization.GetString("globalCaptionFreeEndConnection");

            var freeConnectionNode = new TreeViewNodeProvider(freeEndTreeCaptionText,
                freeEndTabList, "FConnection");

            freeConnectionNode.ImageResourceName = TreeImagesBasePathSheathingConf + "EndConnectionTree.png";
            freeConnectionNode.Data = sheathingConfigVm.FreeEndConnectionSettings;
            TreeNodes.Add(freeConnectionNode);
            //END Free End Connection Sheathing Settings

            // T Connection
            var tConnectionCaption = Localization.GetString("globalCaptionTConnection");

            var tConnectionTabList =
                new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        connectionTabProvider
                    };

            var tConnectionNode = new TreeViewNodeProvider(tConnectionCaption,
                tConnectionTabList, "TConnection");

            tConnectionNode.ImageResourceName = TreeImagesBasePathSheathingConf + "TConnectionTree.png";
            tConnectionNode.Data = sheathingConfigVm.TConnectionSettings;
            tConnectionNode.IsVisible = isVisibleTreeOrTab;
            TreeNodes.Add(tConnectionNode);
            //END T Connection

            // Cnc settings
            var cncNailingTab = new CncNailingTab
            {
                Data = sheathingConfigVm.CncNailingSettings
            };

            // Unlike in the part builder, this tab gets no DisplayName here, and the node caption
            // uses the sheathing key.
            var cncNailingCaption = Localization.GetString("globalCaptionSheathingCncNailing");

            var cncNailingTabList =
                new ObservableCollectionEx<ITreeViewTabProvider>
                    {
                        cncNailingTab
                    };

            var cncNailingNode = new TreeViewNodeProvider(cncNailingCaption,
                cncNailingTabList, "SheathingCncNailing");

            cncNailingNode.ImageResourceName = TreeImagesBasePathSheathingConf + "SheathingLayoutTree.png";
            cncNailingNode.Data = sheathingConfigVm.CncNailingSettings;
            // As in the part tree, only OPEN_ALL_TREE decides this node's visibility, and the
            // handler leaves it alone.
            cncNailingNode.IsVisible = GLOBAL_SETTINGS.OPEN_ALL_TREE;
            TreeNodes.Add(cncNailingNode);
            //END Cnc settings

            sheathingConfigVm.VisibilityChanged += OnViewModelOnVisibilityChanged;

            // Recomputes visibility from the event's VisibilitySettings each time the event fires.
            // It uses the isVisibleTreeOrTab value captured when the tree was built.
            void OnViewModelOnVisibilityChanged(object sender, SheathingConfigurationVM.VisibilityChangedEventArgs args)
            {
                var settings = args.VisibilitySettings;
                // The side flags alone drive the layout, profile, mark and opening tabs. Their
                // nodes are never hidden here.
                layoutInnerTabProvider.IsVisible = settings.IsInnerSheathingVisible;
                layoutOuterTabProvider.IsVisible = settings.IsOuterSheathingVisible;
                divisionProfileInnerTabProvider.IsVisible = settings.IsInnerSheathingVisible;
                divisionProfileOuterTabProvider.IsVisible = settings.IsOuterSheathingVisible;
                markInnerTab.IsVisible = settings.IsInnerSheathingVisible;
                markOuterTab.IsVisible = settings.IsOuterSheathingVisible;
                offsetInner.IsVisible = settings.IsInnerSheathingVisible;
                offsetOuter.IsVisible = settings.IsOuterSheathingVisible;

                lConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsLConnectionVisible;
                // Each corner tab needs both its side flag and its corner flag. For example, with
                // inner visible, outer hidden and L outer corner visible, lOuterCornerInnerTab
                // shows and lOuterCornerOuterTab hides, whatever the L node itself shows.
                lOuterCornerInnerTab.IsVisible = settings.IsInnerSheathingVisible && settings.IsLConnectionOuterCornerVisible;
                lInnerCornerInnerTab.IsVisible = settings.IsInnerSheathingVisible && settings.IsLConnectionInnerCornerVisible;
                lOuterCornerOuterTab.IsVisible = settings.IsOuterSheathingVisible && settings.IsLConnectionOuterCornerVisible;
                lInnerCornerOuterTab.IsVisible = settings.IsOuterSheathingVisible && settings.IsLConnectionInnerCornerVisible;

                vConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsVConnectionVisible;
                vOuterCornerInnerTab.IsVisible = settings.IsInnerSheathingVisible && settings.IsVConnectionOuterCornerVisible;
                vInnerCornerInnerTab.IsVisible = settings.IsInnerSheathingVisible && settings.IsVConnectionInnerCornerVisible;
                vOuterCornerOuterTab.IsVisible = settings.IsOuterSheathingVisible && settings.IsVConnectionOuterCornerVisible;
                vInnerConerOuterTab.IsVisible = settings.IsOuterSheathingVisible && settings.IsVConnectionInnerCornerVisible;

                freeConnectionNode.IsVisible = settings.IsEndConnectionVisible;
                // Each start-end tab needs three flags: isVisibleTreeOrTab,
                // IsStartEndConnectionVisible and its side flag.
                freeStartEndInnerTab.IsVisible = isVisibleTreeOrTab && settings.IsStartEndConnectionVisible && settings.IsInnerSheathingVisible;
                freeStartEndOuterTab.IsVisible = isVisibleTreeOrTab && settings.IsStartEndConnectionVisible && settings.IsOuterSheathingVisible;
                totallyFreeStartTabProvider.IsVisible = settings.IsFreeStartConnectionVisible;
                totallyFreeEndTabProvider.IsVisible = settings.IsFreeEndConnectionVisible;
                tConnectionNode.IsVisible = isVisibleTreeOrTab && settings.IsTConnectionVisible;
            }

        }

        /// <summary>
        /// Refreshes tab images by calling, through reflection, a public RefreshTabImages method on
        /// each tab that has one, passing EffectiveConfigurationVm. It runs once from InitTabs and
        /// then on every PropertyChanged of the configuration. Sender and args are ignored, so
        /// every tab is refreshed whatever changed.
        /// </summary>
        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Walks every node and every tab in its TabsProvider list, so tabs that the
                // visibility handlers have hidden are refreshed too.
                foreach (var treeNode in TreeNodes)
                {
                    foreach (var simpleTab in treeNode.TabsProvider)
                    {
                        // Each tab has its own try, so a failure on one tab skips only that tab.
                        // Examples are a method with no parameters, a wrong argument type, or an
                        // exception inside RefreshTabImages, which Invoke wraps in
                        // TargetInvocationException.
                        try
                        {
                            // GetMethod by name alone finds only public methods. It throws
                            // AmbiguousMatchException when the name is overloaded, and that also
                            // ends in the inner catch.
                            MethodInfo methodInfo = simpleTab.GetType().GetMethod("RefreshTabImages");
                            if (methodInfo != null)
                            {
                                // The first parameter type must equal one of the two configuration
                                // types exactly, so a method taking a base type or an interface is
                                // not called. Only the first parameter is checked, and Invoke
                                // passes a single argument.
                                if (methodInfo.GetParameters()[0].ParameterType == typeof(PartConfigurationVM) ||
                                    methodInfo.GetParameters()[0].ParameterType == typeof(SheathingConfigurationVM)
                                    )
                                {
                                    // If the types don't line up, for example a tab expecting
                                    // SheathingConfigurationVM while this holds a
                                    // PartConfigurationVM, Invoke throws ArgumentException and the
                                    // catch skips that tab.
                                    methodInfo.Invoke(simpleTab, new object[] { EffectiveConfigurationVm });
                                }
                            }
                        }
                        catch
                        {

                        }

                    }
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
