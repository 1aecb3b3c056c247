/*
 * Builds the tree of nodes and tabs for a window that edits marking settings held in one
 * MarkingConfigVM, exposed as SAS. The constructor stores SAS, possibly swapped through
 * ManageConfigBySaw, and subscribes to its change events. It then calls InitTabs, which appends
 * nodes in a fixed order: frame, plates, studs, CLT panels, details, then filtering, each gated by
 * a flag in the UI settings. Each node holds tab providers made with MemberMarkingConfigTabBuilder
 * from a tag name, a display name and a data context. Naming-rule tabs get list-selection view
 * models with a default part preselected when none is selected yet. SettingsChangeed asks every
 * tab to refresh its images from SAS, once after building and again on each property change.
 */
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using Ac.Mui;
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using DalleTor.BimCore.Models.Parameters;
using DalleTor.CommonControls.UI.ItemsSelection;
using DalleTor.BimCore.Models.NamingPartInfo;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Wpf.Extensions.ObservableCollections;
using DalleTor.Common.Filtering.Model;
using DalleTor.Common.Model;
using DalleTor.CollectionExtensions;
using DalleTor.Utilities;

namespace  DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{

    /// <summary>
    /// Fills the inherited TreeNodes only while it is being constructed; later changes to SAS or to
    /// the settings add or remove no nodes, and only the tab images are refreshed.
    /// </summary>
    public class MarkingConfigTreeWindowVM: TreeWindowVM
	{

        /// <summary>
        /// Flags and captions that decide which nodes and tabs exist. InitTabs reads it without a
        /// null check, so a null value here makes construction throw.
        /// </summary>
        private MarkingConfigUISettings _markingUiSettings;
         
        /// <summary>
        /// Filtering view models per category, each with three filters (Filter1 to Filter3). The
        /// filters are loaded from the persisted rules in SAS, and the same instance is then stored
        /// on SAS and bound to its tab, so both see the same edits.
        /// </summary>
        private Dictionary<MarkingUiCategory, FilteringBy3ViewModel<Element, Parameter, object>> _filteringVmsByCategories;
        /// <summary>
        /// Parameter lists per category from which naming-rule view models are built. The member
        /// path checks ContainsKey before indexing, while the frame path only checks the whole
        /// dictionary for null.
        /// </summary>
        private Dictionary<MarkingUiCategory, List<ParamInfo>> _availableNamingPartsByCategories;


        /// <summary>
        /// The marking configuration that every tab edits. Assigning a new value replaces the field
        /// only: the PropertyChanged handler stays on the old object and no tab is rebuilt, though
        /// later refreshes pass the new value.
        /// </summary>
        public MarkingConfigVM SAS
        {
            get => _sas;
            set => _sas = value;
        }
        /// <summary>
        /// Replaced in the constructor by the argument or by the ManageConfigBySaw result.
        /// </summary>
        private MarkingConfigVM _sas = new MarkingConfigVM();


        /// <summary>
        /// The handler is attached after ManageConfigBySaw runs, so if that delegate returns a
        /// different object, change notifications come from the replacement, which the tabs are
        /// built from.
        /// </summary>
        public MarkingConfigTreeWindowVM(MarkingConfigVM sas, MarkingConfigUISettings markingUiSettings, Dictionary<MarkingUiCategory, FilteringBy3ViewModel<Element, Parameter, object>> filteringVmsByCategories,
            Dictionary<MarkingUiCategory, List<ParamInfo>> availableNamingPartsByCategories)
		{
            _sas = sas;

            // ManageConfigBySaw runs only when both the incoming config and the delegate are
            // non-null; otherwise the argument is used unchanged.
            if (_sas != null && markingUiSettings?.ManageConfigBySaw != null)
            {
                _sas = markingUiSettings?.ManageConfigBySaw(_sas);
            }
            // Subscribing before InitTabs does no harm because the handler walks TreeNodes, which
            // is still empty here; InitTabs ends with an explicit call to cover the first refresh.
            _sas.PropertyChanged += SettingsChangeed;
            _markingUiSettings = markingUiSettings;

            _filteringVmsByCategories = filteringVmsByCategories;

            _availableNamingPartsByCategories = availableNamingPartsByCategories;
            
            // Runs last because it reads every field assigned above and writes naming-rule view
            // models and filter view models back into SAS.
            InitTabs();
        }
        /// <summary>
        /// Base pack URI for tree icons; callers append a file name, so "Plate" becomes this path
        /// followed by "Plate.png".
        /// </summary>
        private string TreeImagesBasePath => @"pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tree\";
        /// <summary>
        /// Nodes are appended to TreeNodes in the order of the blocks below, so moving a block
        /// changes where its node appears. Flag checks are independent, and any mix of nodes,
        /// including none, is possible.
        /// </summary>
        private void InitTabs()
        {
            MemberMarkingConfigTabBuilder tabBaseBuilder = new MemberMarkingConfigTabBuilder();



            // AddFrameTabs reads flags from FrameMarkingTabs, so the frame node is skipped when
            // that object is missing, even if the node flag is on.
            if (_markingUiSettings.AddFrameNamingNode && _markingUiSettings.FrameMarkingTabs!=null)
            {
                AddFrameTabs(tabBaseBuilder);
            }


            if (_markingUiSettings.AddPlatesMarkingNode )
            {
                // Each time the window is built, the plates label sides are overwritten with these
                // five values, whatever the loaded configuration held. The write is skipped only
                // when the plates rules or their common rule are null.
                if (_sas?.PlatesMarkingRules?.CommonNamingRule != null)
                {
                    _sas.PlatesMarkingRules.CommonNamingRule.MarkLabelSides = new List<LayoutMarkingSideEnum>() { LayoutMarkingSideEnum.Left, LayoutMarkingSideEnum.Right, LayoutMarkingSideEnum.Inner, LayoutMarkingSideEnum.Outer, LayoutMarkingSideEnum.FromStudsSide };
                }

                // Plates and studs both use the structural framing category, so they share that
                // category's tab settings, naming parts and visibility entry.
                InitFrameMemberMarkingTab("PlatesMarkingSettings",
                     Localization.GetString("globalCaptionPlatesAndRimJoists", "Plates/Rim Joists"), "Plate",
                     "CommonPlatesMarkingConfigTab", _sas.PlatesMarkingRules,
                     MarkingUiCategory.StructuralFraming);
            }


            if (_markingUiSettings.AddStudsMarkingNode )
            {
                InitFrameMemberMarkingTab("StudsMarkingSettings", Localization.GetString("globalCaptionStudsAndJoists", "Studs/Joists"), "Stud", "CommonStudsMarkingConfigTab", _sas.StudsMarkingRules, MarkingUiCategory.StructuralFraming);
            }

            if (_markingUiSettings.AddCltPanelsMarkingNode )
            {
                InitFrameMemberMarkingTab("CltPanelsMarkingSettings", Localization.GetString("globalCaptionCltPanels", "CLT Panels"), "CltPanels", "CommonMarkingConfigTab", _sas.CltPanelsMarkingRules
                    , MarkingUiCategory.CltPanels);
            }

            if (_markingUiSettings.AddDetailsNode)
            {
                // With parameter-based mark naming, the details node needs a non-empty naming-part
                // list for details; without parameter-based naming the node is always added when
                // its flag is on.
                if (!_markingUiSettings.UseNamingRuleByParameterForMark() || _availableNamingPartsByCategories.IsNotEmptySequence(MarkingUiCategory.StructuralFramingDetails))
                {

                    InitFrameMemberMarkingTab("DetailsMarkingSettings", Localization.GetString("globalCaptionWoodenDetails", "Wooden Details"), "WoodDetails", "CommonMarkingConfigTab", _sas.WoodenDetailsMarkingRules, MarkingUiCategory.StructuralFramingDetails);
                }
            }


            // The filtering node gets the same builder instance as the frame node; each chain
            // below sets tag, name and data context before Build.
            if (_markingUiSettings.AddFiltersNode)
            {
                AddFilteringNodeTabs(tabBaseBuilder);
            }

            // Sender and arguments are ignored by the handler, so nulls are passed here to run the
            // first image refresh over all nodes just built.
            SettingsChangeed(null, null);

        }



        /// <summary>
        /// Builds the frame node with up to three naming tabs (job name, bundle name, component
        /// panel), all bound to naming-rule view models for the host-frame category. A missing
        /// frame rule set or rule is created first so each view model has a rule to edit. When the
        /// naming-part dictionary is null no tabs are built, but the node is still added with an
        /// empty tab list.
        /// </summary>
        private void AddFrameTabs(MemberMarkingConfigTabBuilder tabBaseBuilder)
        {
            ObservableCollectionEx<ITreeViewTabProvider> rulesTab = new ObservableCollectionEx<ITreeViewTabProvider>();


            if (_availableNamingPartsByCategories != null)
            {

                if (_sas.FrameMarkingRules == null)
                {
                    // The default configuration replaces a null frame rule set, so SAS leaves this
                    // method with frame rules set whenever naming parts were supplied.
                    _sas.FrameMarkingRules = CNCMarkingRuleByParameters.CreateDefaultFrameNamigConfiguration();
                }

                if (_sas.FrameMarkingRules.FrameNamingRule == null)
                {
                    _sas.FrameMarkingRules.FrameNamingRule = new NamingRuleByParameter();
                }
                // The view model is stored on the frame rules as well as bound to the tab, so
                // edits in the tab reach SAS through it.
                _sas.FrameMarkingRules.FrameNamingRuleVM = InitFrameNamigRulesViewModel(_sas.FrameMarkingRules.FrameNamingRule, _availableNamingPartsByCategories, MarkingUiCategory.HostFrame);
                var namigTab = tabBaseBuilder
                    .SetTagName("MarkingByParametersConfigTab")
                    .SetDisplayName(FramingLocalizationUtils.GetString("labelJobName", "Job Name"))
                    .SetDataContext(_sas.FrameMarkingRules.FrameNamingRuleVM)
                    .Build();
                rulesTab.Add(namigTab);



                // The bundle tab shares the job-name tab's tag, so both use the same tab template
                // and differ only in caption and the rule they edit.
                if (_markingUiSettings.FrameMarkingTabs.AddBundleNamingTab)
                {
                    if (_sas.FrameMarkingRules.MarkNamingRule == null)
                    {
                        _sas.FrameMarkingRules.MarkNamingRule = new NamingRuleByParameter();
                    }

                    _sas.FrameMarkingRules.MarkNamingRuleVM = InitFrameNamigRulesViewModel(_sas.FrameMarkingRules.MarkNamingRule, _availableNamingPartsByCategories, MarkingUiCategory.HostFrame);
                    var bundleNamingTab = tabBaseBuilder
                      .SetTagName("MarkingByParametersConfigTab")
                      .SetDisplayName(FramingLocalizationUtils.GetString("labelBundleName", "Bundle Name"))
                      .SetDataContext(_sas.FrameMarkingRules.MarkNamingRuleVM)
                      .Build();


                    rulesTab.Add(bundleNamingTab);
                }


                // This caption comes straight from the settings object rather than from
                // localization, unlike the two tabs above.
                if (_markingUiSettings.FrameMarkingTabs.AddComponentPanelNamingTab)
                {
                    if (_sas.FrameMarkingRules.ComponentNamingRule == null)
                    {
                        _sas.FrameMarkingRules.ComponentNamingRule = new NamingRuleByParameter();
                    }

                    _sas.FrameMarkingRules.ComponentNamingRuleVM = InitFrameNamigRulesViewModel(_sas.FrameMarkingRules.ComponentNamingRule, _availableNamingPartsByCategories, MarkingUiCategory.HostFrame);
                    var componentNamingTab = tabBaseBuilder
                        .SetTagName("MarkingByParametersConfigTab")
                        .SetDisplayName(_markingUiSettings.FrameMarkingTabs.ComponentPanelNamingTabCaption)
                        .SetDataContext(_sas.FrameMarkingRules.ComponentNamingRuleVM)
                        .Build();

                    rulesTab.Add(componentNamingTab);

                }
            }

            // "FrameMarkingSettings" is the node tag; the other nodes use their own tags passed in
            // or written below.
            var frameMarkTreeItem = new TreeViewNodeProvider(Localization.GetString("globalCaptionFrameMark", "Frame"), rulesTab, "FrameMarkingSettings");

            frameMarkTreeItem.ImageResourceName = TreeImagesBasePath + "MainSettings.png";

            // The node's data is the frame rule set, which stays null when the naming-part
            // dictionary was null and the rules were never created.
            frameMarkTreeItem.Data = _sas.FrameMarkingRules;
            frameMarkTreeItem.VisibilitySettings = _markingUiSettings.TabsUiSettings[MarkingUiCategory.HostFrame];
            TreeNodes.Add(frameMarkTreeItem);
        }
        /// <summary>
        /// Builds one member node (plates, studs, CLT panels or details) from that category's tab
        /// flags. Tabs are appended in this order: common, mark, material, type name, type ID,
        /// species, module, position, annotation. Parameter-based tabs are added only when naming
        /// parts exist for the category, and any missing naming rule is created on the passed rules
        /// before its view model is built. Nothing is added to the tree when the category's tab
        /// settings are empty.
        /// </summary>
        private void InitFrameMemberMarkingTab(string treeNodeTag,
            string treeNodeDisplayName, string imageName, string commonSettingsTag, CNCMarkingRule membersMarkingRules, MarkingUiCategory memberCategory)
        {
            if (_markingUiSettings.MemberMarkingTabs.IsValueEmpty(memberCategory))
            {
                return;
            }

            ObservableCollectionEx<ITreeViewTabProvider> rulesTab = new ObservableCollectionEx<ITreeViewTabProvider>();
            // A fresh builder per node; the builder made in InitTabs is not used here.
            MemberMarkingConfigTabBuilder tabBaseBuilder = new MemberMarkingConfigTabBuilder();


            // Every flag below indexes MemberMarkingTabs by the same category, which the check
            // above requires to hold a non-empty value.
            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddCommonSettingsTab)
            {
                var commonTab = tabBaseBuilder
                    .SetTagName(commonSettingsTag)
                    .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionCommonMarkingConfiguration", "Common Settings"))
                    .SetDataContext(membersMarkingRules)
                    .Build();

                rulesTab.Add(commonTab);
            }

            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddMemberMarkingTab)
            {

                // Parameter-based mark naming needs naming parts for the category; with the mode
                // on but no parts, neither this tab nor the obsolete one below is added.
                if (_markingUiSettings.MemberMarkingTabs[memberCategory].UseNamingRuleByParameterForMark && (_availableNamingPartsByCategories?.ContainsKey(memberCategory) ?? false))
                {
                    if (membersMarkingRules.MarkLabelNamingRule == null)
                    {
                        membersMarkingRules.MarkLabelNamingRule = new NamingRuleByParameter();
                    }

                    // The mark view model defaults to a part matched first by the fixed Id, then
                    // by the name "FM SortMark". It is stored on the rules, and the tab below
                    // binds to the whole rule set rather than to this view model.
                    membersMarkingRules.MarkLabelNamingRuleVM = InitMarkNamigRulesViewModel(membersMarkingRules.MarkLabelNamingRule, _availableNamingPartsByCategories, memberCategory,
                        new List<string>() { "FM SortMark-InstanceShared-af185362-8c74-4ef6-9e22-1f1ad8542c7a--1" },
                        new List<string>() { "FM SortMark" });
                    var markTab = tabBaseBuilder
                       .SetTagName("MarkingByParametersConfigTab")
                       .SetDisplayName(_markingUiSettings.MemberMarkingTabs[memberCategory].MemberMarkTabCaption)
                       .SetDataContext(membersMarkingRules)
                       .Build();

                    rulesTab.Add(markTab);
                }

                // Without parameter-based naming, the older mark tab is used; it binds to the same
                // rule set and caption.
                if (!_markingUiSettings.MemberMarkingTabs[memberCategory].UseNamingRuleByParameterForMark)
                {
                    var markTab = tabBaseBuilder
                       .SetTagName("MarkingConfigTabObsolete")
                       .SetDisplayName(_markingUiSettings.MemberMarkingTabs[memberCategory].MemberMarkTabCaption)
                       .SetDataContext(membersMarkingRules)
                       .Build();

                    rulesTab.Add(markTab);
                }


            }


            // The material tab is skipped, not replaced, when the category has no naming parts.
            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddMaterialTab)
            {
                if (_availableNamingPartsByCategories?.ContainsKey(memberCategory) ?? false)
                {
                    if (membersMarkingRules.MaterialNamingRule == null)
                    {
                        membersMarkingRules.MaterialNamingRule = new NamingRuleByParameter();
                    }

                    membersMarkingRules.MaterialNamingRuleVM = InitMaterialNamigRulesViewModel(membersMarkingRules.MaterialNamingRule, _availableNamingPartsByCategories, memberCategory);

                    var materialTab = tabBaseBuilder
                        .SetTagName("GeneralLabelByParametersConfigTab")
                        .SetDisplayName(FramingLocalizationUtils.GetString("labelMaterial", "Material"))
                        .SetDataContext(membersMarkingRules.MaterialNamingRuleVM)
                        .Build();

                    rulesTab.Add(materialTab);
                }
            }



            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddMemberTypeNameTab)
            {
                if (_availableNamingPartsByCategories?.ContainsKey(memberCategory) ?? false)
                {
                    if (membersMarkingRules.MemberTypeNamingRule == null)
                    {
                        membersMarkingRules.MemberTypeNamingRule = new NamingRuleByParameter();
                    }

                    // Type name and type ID both call the member-types builder without a default
                    // Id, so on a fresh rule both preselect the same part from the fixed fallback
                    // list.
                    membersMarkingRules.MemberTypeNamingRuleVM = InitMemberTypesNamigRulesViewModel(membersMarkingRules.MemberTypeNamingRule, _availableNamingPartsByCategories, memberCategory);

                    var typeNameTab = tabBaseBuilder
                        .SetTagName("GeneralLabelByParametersConfigTab")
                        .SetDisplayName(FramingLocalizationUtils.GetString("labelTypeName", "Type Name"))
                        .SetDataContext(membersMarkingRules.MemberTypeNamingRuleVM)
                        .Build();

                    rulesTab.Add(typeNameTab);
                }
            }



            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddMemberTypeIdNameTab)
            {
                if (_availableNamingPartsByCategories?.ContainsKey(memberCategory) ?? false)
                {
                    if (membersMarkingRules.MemberTypeIdNamingRule == null)
                    {
                        membersMarkingRules.MemberTypeIdNamingRule = new NamingRuleByParameter();
                    }

                    membersMarkingRules.MemberTypeIdNamingRuleVM = InitMemberTypesNamigRulesViewModel(membersMarkingRules.MemberTypeIdNamingRule, _availableNamingPartsByCategories, memberCategory);

                    var typeIdTab = tabBaseBuilder
                        .SetTagName("GeneralLabelByParametersConfigTab")
                        .SetDisplayName(FramingLocalizationUtils.GetString("labelTypeID", "Type ID"))
                        .SetDataContext(membersMarkingRules.MemberTypeIdNamingRuleVM)
                        .Build();

                    rulesTab.Add(typeIdTab);
                }
            }



            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddMaterialSpeciesNameTab)
            {
                if (_availableNamingPartsByCategories?.ContainsKey(memberCategory) ?? false)
                {

                    if (membersMarkingRules.MemberMaterialSpeciesNamingRule == null)
                    {
                        membersMarkingRules.MemberMaterialSpeciesNamingRule = new NamingRuleByParameter();
                    }

                    // Species passes a default Id. If that Id is absent, the first available part
                    // is chosen instead of the fixed fallback list.
                    membersMarkingRules.MemberMaterialSpeciesNamingRuleVM = InitMemberTypesNamigRulesViewModel(membersMarkingRules.MemberMaterialSpeciesNamingRule,
                        _availableNamingPartsByCategories, memberCategory, "ALL_MODEL_TYPE_COMMENTS-Type--1--1010105");

                    var speciesTab = tabBaseBuilder
                        .SetTagName("GeneralLabelByParametersConfigTab")
                        .SetDisplayName(FramingLocalizationUtils.GetString("labelSpecies", "Species"))
                        .SetDataContext(membersMarkingRules.MemberMaterialSpeciesNamingRuleVM)
                        .Build();

                    rulesTab.Add(speciesTab);
                }
            }

            // Module and annotation tabs need no naming parts and bind to the rule set directly.
            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddModuleMarkingTab)
            {
                var moduleConfigTab = tabBaseBuilder
                      .SetTagName("ModuleMarkingConfigTab")
                      .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionModuleMarkingConfiguration", "Module Mark"))
                      .SetDataContext(membersMarkingRules)
                      .Build();

                rulesTab.Add(moduleConfigTab);


            }

            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddPrintElementPositionMakingTab)
            {
                // As for the mark tab, parameter-based position marking needs naming parts for the
                // category; without them no position tab is added.
                if (_markingUiSettings.MemberMarkingTabs[memberCategory].UseNamingRuleByParameterForPositionMark && (_availableNamingPartsByCategories?.ContainsKey(memberCategory) ?? false))
                {
                    if (membersMarkingRules.PositionMarkNamingRule == null)
                    {
                        membersMarkingRules.PositionMarkNamingRule = new NamingRuleByParameter();
                    }

                    // Position marking uses the same default Id and name as the mark tab, but gets
                    // its own view model on PositionMarkNamingRuleVM.
                    membersMarkingRules.PositionMarkNamingRuleVM = InitMarkNamigRulesViewModel(membersMarkingRules.PositionMarkNamingRule, _availableNamingPartsByCategories, memberCategory,
                        new List<string>() { "FM SortMark-InstanceShared-af185362-8c74-4ef6-9e22-1f1ad8542c7a--1" },
                        new List<string>() { "FM SortMark" });
                    var positionMarkTab = tabBaseBuilder
                      .SetTagName("PositionMarkingConfigTab")
                      .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionPositionMarkingConfiguration", "Position Marking"))
                      .SetDataContext(membersMarkingRules)
                      .Build();

                    rulesTab.Add(positionMarkTab);
                }
                else if (!_markingUiSettings.MemberMarkingTabs[memberCategory].UseNamingRuleByParameterForPositionMark)
                {
                    var positionMarkTab = tabBaseBuilder
                     .SetTagName("PositionMarkingConfigTabObsolete")
                     .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionPositionMarkingConfiguration", "Position Marking"))
                     .SetDataContext(membersMarkingRules)
                     .Build();

                    rulesTab.Add(positionMarkTab);
                }
            }

            if (_markingUiSettings.MemberMarkingTabs[memberCategory].AddAnnotationTab)
            {
                var elementAnnotationConfigTab = tabBaseBuilder
                       .SetTagName("ElementAnnotationConfigTab")
                       .SetDisplayName(FramingLocalizationUtils.GetString("labelAnnotation", "Annotation"))
                       .SetDataContext(membersMarkingRules)
                       .Build();

                rulesTab.Add(elementAnnotationConfigTab);
            }

            // The node's data and visibility come from the member rules and that category's tab
            // settings.
            var treeItem = new TreeViewNodeProvider(treeNodeDisplayName, rulesTab, treeNodeTag);
            treeItem.ImageResourceName = TreeImagesBasePath + imageName + ".png";

            treeItem.Data = membersMarkingRules;
            treeItem.VisibilitySettings = _markingUiSettings.TabsUiSettings[memberCategory];
            TreeNodes.Add(treeItem);
        }





        /// <summary>
        /// Builds the filtering node with up to four tabs: structural framing, CLT panels, parts
        /// and details. For each enabled category, the three persisted filters at positions 0, 1
        /// and 2 of the matching rules in SAS are loaded into Filter1 to Filter3. The category's
        /// view model is then stored on SAS and bound to the tab, so edits and later saving share
        /// one object. The node is always added, even with no tabs.
        /// </summary>
        private void AddFilteringNodeTabs(MemberMarkingConfigTabBuilder tabBaseBuilder)
        {
            ObservableCollectionEx<ITreeViewTabProvider> rulesTab = new ObservableCollectionEx<ITreeViewTabProvider>();


            if (_markingUiSettings.FilteringTabs.AddStructuralFramingTab && _filteringVmsByCategories.IsNotEmpty(MarkingUiCategory.StructuralFraming))
            {
                // A null FilterRules or Filters list reaches SetValuesByConfig as null through the
                // null-conditional index; the index itself is not range-checked.
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.StructuralFraming].Filter1, _sas.FilterRules?.Filters?[0]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.StructuralFraming].Filter2, _sas.FilterRules?.Filters?[1]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.StructuralFraming].Filter3, _sas.FilterRules?.Filters?[2]);
                _sas.FilteringVM = _filteringVmsByCategories[MarkingUiCategory.StructuralFraming];



                var filterTab = tabBaseBuilder
                    .SetTagName("FilteringConfigTab")
                    .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionStructuralFraming", "Structural Framing"))
                    .SetDataContext(_sas.FilteringVM)
                    .Build();
                rulesTab.Add(filterTab);
            }

            if (_markingUiSettings.FilteringTabs.AddCltPanelsTab && _filteringVmsByCategories.IsNotEmpty(MarkingUiCategory.CltPanels))
            {
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.CltPanels].Filter1, _sas.FilterCltPanelsRules?.Filters?[0]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.CltPanels].Filter2, _sas.FilterCltPanelsRules?.Filters?[1]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.CltPanels].Filter3, _sas.FilterCltPanelsRules?.Filters?[2]);
                _sas.FilteringCltPanelsVm = _filteringVmsByCategories[MarkingUiCategory.CltPanels];



                var filterTab = tabBaseBuilder
                   .SetTagName("FilteringConfigTab")
                   .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionCltPanels", "Clt Panels"))
                   .SetDataContext(_sas.FilteringCltPanelsVm)
                   .Build();
                rulesTab.Add(filterTab);
            }


            if (_markingUiSettings.FilteringTabs.AddPartsTab && _filteringVmsByCategories.IsNotEmpty(MarkingUiCategory.Parts))
            {
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.Parts].Filter1, _sas.FilterPartsRules?.Filters?[0]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.Parts].Filter2, _sas.FilterPartsRules?.Filters?[1]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.Parts].Filter3, _sas.FilterPartsRules?.Filters?[2]);
                _sas.FilteringPartsVM = _filteringVmsByCategories[MarkingUiCategory.Parts];



                var filterTab = tabBaseBuilder
                   .SetTagName("FilteringConfigTab")
                   .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionParts", "Parts Filtering"))
                   .SetDataContext(_sas.FilteringPartsVM)
                   .Build();
                rulesTab.Add(filterTab);
            }



            // The details filter tab is gated by the details node flag, not by a FilteringTabs
            // flag like the three above.
            if (_markingUiSettings.AddDetailsNode && _filteringVmsByCategories.IsNotEmpty(MarkingUiCategory.StructuralFramingDetails))
            {
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.StructuralFramingDetails].Filter1, _sas.FilterDetailsRules?.Filters?[0]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.StructuralFramingDetails].Filter2, _sas.FilterDetailsRules?.Filters?[1]);
                PersitedFilterWithBooleanOperationManager<Element, Parameter>.SetValuesByConfig(_filteringVmsByCategories[MarkingUiCategory.StructuralFramingDetails].Filter3, _sas.FilterDetailsRules?.Filters?[2]);
                _sas.FilteringDetailsVM = _filteringVmsByCategories[MarkingUiCategory.StructuralFramingDetails];
                var detailsTab = tabBaseBuilder
                    .SetTagName("FilteringConfigTab")
                    .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionWoodenDetailsFiltering", "Wooden Details Filtering"))
                    .SetDataContext(_sas.FilteringDetailsVM)
                    .Build();
                rulesTab.Add(detailsTab);
            }

            var filteringTreeItem = new TreeViewNodeProvider(Localization.GetString("globalCaptionElementFiltering", "Element Filtering"), rulesTab, "FilteringSettings");

            filteringTreeItem.ImageResourceName = TreeImagesBasePath + "Stud.png";

            // The node's data is the structural framing filter view model, so it is null or stale
            // when that tab was not added in this build.
            filteringTreeItem.Data = _sas.FilteringVM;
            // Unlike member nodes, the whole settings object is used for visibility rather than a
            // per-category entry.
            filteringTreeItem.VisibilitySettings = _markingUiSettings;
            TreeNodes.Add(filteringTreeItem);
        }






        /// <summary>
        /// When the rule has no selection yet, finds defaults in three passes, each run only when
        /// the one before found nothing: exact Id match, case-insensitive exact name, then
        /// case-insensitive substring of the name. With names {"FM SortMark"}, an item named "fm
        /// sortmark" matches in the second pass, and "FM SortMark Extra" only in the third. Every
        /// match is moved from the available list to the selected list. Any exception is swallowed,
        /// and the view model is returned with whatever was moved before it.
        /// </summary>
        private ListViewItemSelectionViewModel<NamingPartParamInfo> InitMarkNamigRulesViewModel(NamingRuleByParameter namingRules, Dictionary<MarkingUiCategory, List<DalleTor.BimCore.Models.Parameters.ParamInfo>> namingPartsByCategories,
            MarkingUiCategory paramsCategory, List<string> defaultPartsIds, List<string> defaultNameOrContains)
        {
            var namigRulesVm = InitNamigRulesViewModel(namingRules, namingPartsByCategories, paramsCategory);

            try
            {
                // An existing selection, such as one loaded from a saved rule, is left untouched.
                if (namigRulesVm.SelectedItems.IsNullOrEmptyIList())
                {
                    var defaultParts = namigRulesVm.AvailableItems.FindAllExt(x => defaultPartsIds.Any(defaultPart => defaultPart == x.Id))?.ToList();
                    if (defaultParts.IsNullOrEmptyIList() && !defaultNameOrContains.IsNullOrEmptyIList())
                    {
                        defaultParts = namigRulesVm.AvailableItems.FindAllExt(x => defaultNameOrContains.Any(defaultName => defaultName.ToLower() == x.Name?.ToLower()))?.ToList();
                        if (defaultParts.IsNullOrEmptyIList() && !defaultNameOrContains.IsNullOrEmptyIList())
                        {
                            defaultParts = namigRulesVm.AvailableItems.FindAllExt(x => defaultNameOrContains.Any(defaultName => x.Name.ToLower().Contains(defaultName.ToLower())))?.ToList();
                        }
                    }

                    if (defaultParts != null)
                    {
                        // Several parts can match, and all of them are selected in list order.
                        // Remove comes before Add so no item sits in both lists.
                        foreach (var defaultPart in defaultParts)
                        {
                            namigRulesVm.AvailableItems.Remove(defaultPart);
                            namigRulesVm.SelectedItems.Add(defaultPart);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return namigRulesVm;
        }

        /// <summary>
        /// Preselects one part when nothing is selected: the first item with either of two fixed
        /// Ids, otherwise the first available item. It returns with no selection only when the
        /// available list is empty.
        /// </summary>
        private ListViewItemSelectionViewModel<NamingPartParamInfo> InitFrameNamigRulesViewModel(NamingRuleByParameter namingRules, Dictionary<MarkingUiCategory, List<DalleTor.BimCore.Models.Parameters.ParamInfo>> namingPartsByCategories,
            MarkingUiCategory paramsCategory)
        {
            var namigRulesVm = InitNamigRulesViewModel(namingRules, namingPartsByCategories, paramsCategory);

            if (namigRulesVm.SelectedItems.IsNullOrEmptyIList())
            {
                var defaultPart = namigRulesVm.AvailableItems.FirstOrDefault(x => x.Id == "DOOR_NUMBER-Instance--1--1001203" || x.Id == "ALL_MODEL_MARK-Instance--1--1001203") ?? namigRulesVm.AvailableItems.FirstOrDefault();
                if (defaultPart != null)
                {
                    namigRulesVm.AvailableItems.Remove(defaultPart);
                    namigRulesVm.SelectedItems.Add(defaultPart);
                }


            }

            return namigRulesVm;
        }

        /// <summary>
        /// Preselects one material part when nothing is selected, trying in turn: the Uid of the
        /// item's value against two fixed Uids, then a name equal to "material", then one starting
        /// with it, then one containing it (all ignoring case), then any ElementId-stored
        /// parameter, then the first item. With items "Base Material" and "Material Grade", none is
        /// exact, and the starts-with test picks "Material Grade".
        /// </summary>
        private ListViewItemSelectionViewModel<NamingPartParamInfo> InitMaterialNamigRulesViewModel(NamingRuleByParameter namingRules, Dictionary<MarkingUiCategory, List<DalleTor.BimCore.Models.Parameters.ParamInfo>> namingPartsByCategories,
            MarkingUiCategory paramsCategory)
        {
            var namigRulesVm = InitNamigRulesViewModel(namingRules, namingPartsByCategories, paramsCategory);

            if (namigRulesVm.SelectedItems.IsNullOrEmptyIList())
            {
                var defaultPart = namigRulesVm.AvailableItems.FirstOrDefault(x => x.Value.P.Uid == "STRUCTURAL_MATERIAL_PARAM-Type--1--1005500") ??
                namigRulesVm.AvailableItems.FirstOrDefault(x => x.Value.P.Uid == "DPART_MATERIAL_ID_PARAM-Instance--1--1001127") ??
                namigRulesVm.AvailableItems.FirstOrDefault(x => x.Name.ToLower() == "material") ??
                namigRulesVm.AvailableItems.FirstOrDefault(x => x.Name.ToLower().StartsWith("material")) ??
                namigRulesVm.AvailableItems.FirstOrDefault(x => x.Name.ToLower().Contains("material")) ??
                namigRulesVm.AvailableItems.FirstOrDefault(x => x.Value.P.ParamStorageType == StorageType.ElementId) ??
                namigRulesVm.AvailableItems.FirstOrDefault();
                if (defaultPart != null)
                {
                    namigRulesVm.AvailableItems.Remove(defaultPart);
                    namigRulesVm.SelectedItems.Add(defaultPart);
                }


            }

            return namigRulesVm;
        }










        /// <summary>
        /// Preselects one part when nothing is selected, from the caller's default Id or else from
        /// a fixed list of Ids tried in order, ending with the first available item.
        /// </summary>
        private ListViewItemSelectionViewModel<NamingPartParamInfo> InitMemberTypesNamigRulesViewModel(NamingRuleByParameter namingRules, Dictionary<MarkingUiCategory, List<DalleTor.BimCore.Models.Parameters.ParamInfo>> namingPartsByCategories,
            MarkingUiCategory paramsCategory, string defaultSelectedParamId = null)
        {
            var namigRulesVm = InitNamigRulesViewModel(namingRules, namingPartsByCategories, paramsCategory);
            if (namigRulesVm.SelectedItems.IsNullOrEmptyIList())
            {
                DisplayModel<NamingPartParamInfo> defaultPart = null;
                if (!string.IsNullOrWhiteSpace(defaultSelectedParamId))
                {
                    // If the default Id is given but not found, this falls back straight to the
                    // first item, so the fixed list below runs only when no default Id was given
                    // or nothing is available.
                    defaultPart = namigRulesVm.AvailableItems.FirstOrDefault(x => x.Id == defaultSelectedParamId) ?? namigRulesVm.AvailableItems.FirstOrDefault();
                }
                if (defaultPart == null)
                {
                    defaultPart = namigRulesVm.AvailableItems.FirstOrDefault(x => x.Id == "Framing Member Description-InstanceShared-712e8e18-0163-48d2-95ec-842226a82b4a--1") ??
                        namigRulesVm.AvailableItems.FirstOrDefault(x => x.Id == "Framing Member Type-InstanceShared-a7982d47-bfdc-4508-872a-c48c8a3909cd--1") ??
                            namigRulesVm.AvailableItems.FirstOrDefault(x => x.Id == "Framing Member-InstanceShared-3897ac6d-c7e7-4a0b-96c7-751965dba46d--1") ??
                        namigRulesVm.AvailableItems.FirstOrDefault(x => x.Id == "DOOR_NUMBER-Instance--1--1001203") ?? namigRulesVm.AvailableItems.FirstOrDefault(x => x.Id == "ALL_MODEL_MARK-Instance--1--1001203") ?? namigRulesVm.AvailableItems.FirstOrDefault();
                }
                if (defaultPart != null)
                {
                    namigRulesVm.AvailableItems.Remove(defaultPart);
                    namigRulesVm.SelectedItems.Add(defaultPart);
                }
            }
            return namigRulesVm;
        }



        /// <summary>
        /// Init Marking Rules view models
        /// </summary>
        private ListViewItemSelectionViewModel<NamingPartParamInfo> InitNamigRulesViewModel(NamingRuleByParameter namingRules, Dictionary<MarkingUiCategory, List<DalleTor.BimCore.Models.Parameters.ParamInfo>> namingPartsByCategories,
            MarkingUiCategory paramsCategory)
        {
            // Throws KeyNotFoundException when the category has no naming-part list, and
            // NullReferenceException when the dictionary is null; callers guard with ContainsKey
            // except the frame path.
            return NamingRuleByParameter.InitNamigRulesViewModel(namingRules, namingPartsByCategories[paramsCategory]);
        }




        /// <summary>
        /// Public so it can serve as the PropertyChanged handler. It calls a RefreshTabImages
        /// method found by reflection on every tab of every node, passing the current SAS. Both
        /// arguments are ignored, which is why InitTabs can call it with nulls.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                foreach (var treeNode in TreeNodes)
                {
                    foreach (var tabProvider in treeNode.TabsProvider)
                    {
                        try
                        {
                            // GetMethod returns null for a provider without a public
                            // RefreshTabImages, and Invoke then throws. The inner catch skips that
                            // provider and keeps refreshing the rest, and the outer catch covers
                            // failures while enumerating nodes or tabs. The argument array holds
                            // one item, so the method must take exactly one parameter that accepts
                            // SAS.
                            tabProvider.GetType().GetMethod("RefreshTabImages").Invoke(tabProvider, new object[] { SAS });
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

    }
}
