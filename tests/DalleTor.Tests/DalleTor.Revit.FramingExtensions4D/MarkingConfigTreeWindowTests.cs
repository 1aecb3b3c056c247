/*
 * Checks the CNC marking configuration window against a marking configuration. One test checks the
 * nodes and tabs the window builds from the UI settings, and the naming rules and default
 * parameters it fills into an empty configuration. The other test checks that a configuration
 * edited through those rules and its filter reads back the same after Save and Load. Both tests
 * build the window through the Window helper, from the same parameter lists and filter editors.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.BimCore.Models.Parameters;
using DalleTor.Common.Filtering.Implementations.FiltersBy;
using DalleTor.Common.Filtering.Model;
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.Framing4D
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so tests that delete or write the
    /// shared user files in ApplicationData don't run at the same time.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class MarkingConfigTreeWindowTests
    {
        /// <summary>
        /// Used as a parameter Uid; Param makes its Name from the text before the first '-', here
        /// "FM SortMark".
        /// </summary>
        private const string SortMarkId = "FM SortMark-InstanceShared-af185362-8c74-4ef6-9e22-1f1ad8542c7a--1";

        /// <summary>
        /// The name is the Uid up to its first '-', so "Length-Instance--1--1001375" gives the name
        /// "Length".
        /// </summary>
        private static ParamInfo Param(string uid, StorageType storageType = StorageType.String)
        {
            return new ParamInfo { Uid = uid, Name = uid.Split('-')[0], ParamStorageType = storageType };
        }

        private static MarkingConfigUISettings UiSettings()
        {
            return new MarkingConfigUISettings
                {
                    AddFrameNamingNode = true,
                    AddPlatesMarkingNode = true,
                    AddStudsMarkingNode = true,
                    AddFiltersNode = true,
                    FrameMarkingTabs = new FrameMarkingTabsUiSettings { AddBundleNamingTab = true },
                    MemberMarkingTabs =
                    {
                        [MarkingUiCategory.StructuralFraming] = new MemberMarkingTabsUiSettings
                        {
                            AddMemberMarkingTab = true, UseNamingRuleByParameterForMark = true, AddMaterialTab = true, AddAnnotationTab = true
                        }
                    },
                    FilteringTabs = { AddStructuralFramingTab = true, AddPartsTab = true }
                };
        }

        /// <summary>
        /// Only structural framing gets a filter editor, and its Filter2 offers one EmptyFilterBy.
        /// Host frames and structural framing each get a list of parameters, and the window takes
        /// naming parameters from these lists.
        /// </summary>
        private static MarkingConfigTreeWindowVM Window(MarkingConfigVM config, MarkingConfigUISettings uiSettings = null)
        {
            var filters = new FilteringBy3ViewModel<Element, Parameter, object>();
            filters.Filter2.AvailableFilters.Add(new EmptyFilterBy<Element, Parameter>());
            return new MarkingConfigTreeWindowVM(config, uiSettings ?? UiSettings(),
                new Dictionary<MarkingUiCategory, FilteringBy3ViewModel<Element, Parameter, object>>
                {
                    [MarkingUiCategory.StructuralFraming] = filters
                },
                new Dictionary<MarkingUiCategory, List<ParamInfo>>
                {
                    [MarkingUiCategory.HostFrame] = [Param("Length-Instance--1--1001375"), Param("ALL_MODEL_MARK-Instance--1--1001203")],
                    [MarkingUiCategory.StructuralFraming] =
                        [Param("Length-Instance--1--1001375"), Param(SortMarkId), Param("Material-Type--1--1", StorageType.ElementId)]
                });
        }

        [Fact]
        public void Window_BuildsTheAskedNodesAndTabs_CreatesMissingRulesAndPicksTheDefaultParameters()
        {
            var config = new MarkingConfigVM();

            // Building the window is what creates the missing rules in the empty configuration and
            // picks their parameters.
            var window = Window(config);

            // One node for each Add...Node flag that is set, in this order.
            Assert.Equal(new[] { "FrameMarkingSettings", "PlatesMarkingSettings", "StudsMarkingSettings", "FilteringSettings" },
                window.TreeNodes.Select(x => x.TAG));
            // Frame naming and bundle naming both use the by-parameters tab, so the two tabs share
            // one tag.
            Assert.Equal(new[] { "MarkingByParametersConfigTab", "MarkingByParametersConfigTab" },
                window.TreeNodes[0].TabsProvider.Select(x => x.TAG));
            Assert.Equal(new[] { "MarkingByParametersConfigTab", "GeneralLabelByParametersConfigTab", "ElementAnnotationConfigTab" },
                window.TreeNodes[1].TabsProvider.Select(x => x.TAG));
            // Parts have no filter editor, so only the structural framing filter tab is added.
            Assert.Single(window.TreeNodes[3].TabsProvider);

            // Frame naming draws on the host frame list, and from it takes the mark parameter, not
            // Length.
            Assert.Equal("ALL_MODEL_MARK", config.FrameMarkingRules.FrameNamingRule.NamingParts.Single().P.Name);
            Assert.Equal(SortMarkId, config.PlatesMarkingRules.MarkLabelNamingRule.NamingParts.Single().P.Uid);
            // Studs material naming takes the ElementId-stored Material parameter from the
            // structural framing list.
            Assert.Equal("Material", config.StudsMarkingRules.MaterialNamingRule.NamingParts.Single().P.Name);
            // The plates mark label rule offers two of the parameters in the lists.
            Assert.Equal(2, config.PlatesMarkingRules.MarkLabelNamingRuleVM.AvailableItems.Count);
            Assert.Equal(5, config.PlatesMarkingRules.CommonNamingRule.MarkLabelSides.Count);

            // CLT panels have no naming parts, so position marking by parameters adds no tab.
            var cltSettings = UiSettings();
            // CLT panels are turned on with position marking by parameters, but the parameter
            // dictionary has no CltPanels list.
            cltSettings.AddCltPanelsMarkingNode = true;
            cltSettings.MemberMarkingTabs[MarkingUiCategory.CltPanels] = new MemberMarkingTabsUiSettings { AddPrintElementPositionMakingTab = true, UseNamingRuleByParameterForPositionMark = true };
            Assert.Empty(Window(new MarkingConfigVM(), cltSettings).TreeNodes.Single(x => x.TAG == "CltPanelsMarkingSettings").TabsProvider);
        }

        [Fact]
        public void SavedConfiguration_ReadsBackWithItsNamingAndFilters()
        {
            // Removes any earlier saved configuration, so only this test's Save is read back.
            ApplicationData.DeleteFile(MarkingConfigVM.FileName);
            var config = new MarkingConfigVM();
            // The window must be built first, because it creates the naming rules whose item lists
            // are used below.
            Window(config);
            var items = config.StudsMarkingRules.MarkLabelNamingRuleVM;
            // As the tab's Add button does with the parameter picked in the available list.
            items.SelectCommand.Execute(items.AvailableItems[0]);
            // AvailableFilters[0] is the EmptyFilterBy that the Window helper added to Filter2.
            config.FilteringVM.Filter2.SelectedFilter = config.FilteringVM.Filter2.AvailableFilters[0];
            config.FilteringVM.Filter2.Operation = FilterOperation.Contains;
            config.FilteringVM.Filter2.Value = "W";
            config.FilteringVM.Filter2.BooleanOperation = BooleanOperation.Or;
            config.Save();

            var again = MarkingConfigVM.Load();
            // The loaded configuration is put through the window again, as it would be when
            // opened, before its rules and filter are read.
            Window(again);

            // The default SortMarkId keeps first place and the picked Length comes after it, so
            // picking an item appends it.
            Assert.Equal(new[] { SortMarkId, "Length-Instance--1--1001375" },
                again.StudsMarkingRules.MarkLabelNamingRuleVM.SelectedItems.Select(x => x.Id));
            var filter = again.FilteringVM.Filter2;
            Assert.Equal((filter.AvailableFilters[0], FilterOperation.Contains, "W", BooleanOperation.Or),
                (filter.SelectedFilter, filter.Operation, filter.Value, filter.BooleanOperation));
            // Filter1 was never set and has no filters to pick from, so it reads back with nothing
            // selected.
            Assert.Null(again.FilteringVM.Filter1.SelectedFilter);
        }
    }
}
