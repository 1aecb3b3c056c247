/*
 * Tests the smart details configuration tree window and the filtering of configurations by group.
 * The window gets one node for each rule group and one tab for each rule, ordered by the
 * configuration's placement order. Nodes are hidden according to the element category and an
 * optional filter for detail insertion. The group test works with a repository that saves as it
 * adds, and a manager that filters, tags new and duplicated configurations, and publishes changes
 * of group through a Prism event aggregator.
 */
using System.Collections.Generic;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.InserdDetailsDialog;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Prism.Events;
using Xunit;

namespace DalleTor.Tests.Framing4D
{
    [Collection(UserFolderCollection.Name)]
    public class SmartDetailsConfigurationTests
    {
        /// <summary>
        /// Tags of the nodes whose visibility matches the given flag, in tree order.
        /// </summary>
        private static string[] Tags(ConfigurationTreeWindowVM window, bool visible)
        {
            return window.TreeNodes.Where(x => x.IsVisible == visible).Select(x => x.TAG).ToArray();
        }

        [Fact]
        public void Window_MakesOneNodePerRuleGroupAndOneTabPerRule_InThePlacementOrder()
        {
            var config = new SmartDetailsConfiguration { ElementCategory = "OST_StructuralFraming" };
            // Reversing the placement order in place reverses the order of the rule nodes after
            // the ConfigurationGroup node.
            config.PlacementOrder.Reverse();

            var window = new ConfigurationTreeWindowVM(config, null);

            Assert.Equal(new[] { "ConfigurationGroup", "PointHeightRules", "PointEndRules", "PointSideRules", "VerticalLineSideRules",
                "LineHeightRulesCopy", "LineHeightRules", "LineEndRules", "HorizontalLineSideRules" }, Tags(window, true));
            var lineEnd = window.TreeNodes.Single(x => x.TAG == "LineEndRules");
            // One tab for each of the four line end rules, with captions numbered from 1.
            Assert.Equal(new[] { "Detail Priority 1", "Detail Priority 2", "Detail Priority 3", "Detail Priority 4" },
                lineEnd.TabsProvider.Select(x => x.DisplayName));
            // The tab holds the rule itself as Data, and the rule's SelectedTabIndex is set to its
            // own position, here 2.
            Assert.Same(config.LineEndRules[2], lineEnd.TabsProvider[2].Data);
            Assert.Equal(2, config.LineEndRules[2].SelectedTabIndex);
            // Maximal gap is turned off for every rule in LineHeightRulesCopy.
            Assert.All(config.LineHeightRulesCopy, x => Assert.False(x.ConnTypeSettings.IsEnabledMaximalGap));
            Assert.IsType<LineEndFacesTab>(lineEnd.TabsProvider[0]);
        }

        [Fact]
        public void MepCategories_HideTheNodesTheyDoNotUse_AndOnlyNodesThatInsertDetailsShowWhenAsked()
        {
            var duct = new SmartDetailsConfiguration { ElementCategory = "OST_DuctCurves" };
            var fitting = new SmartDetailsConfiguration { ElementCategory = "OST_DuctFitting" };
            var column = new SmartDetailsConfiguration { ElementCategory = "OST_StructuralColumns" };
            // Only the fourth line end rule inserts details, so it is the one thing the filter
            // below can keep.
            column.LineEndRules[3].DetailSettings.InsertDetails = true;

            var ducts = new ConfigurationTreeWindowVM(duct, null);
            var fittings = new ConfigurationTreeWindowVM(fitting, null);
            // Only this window gets a filter, asking for nodes that insert details.
            var columns = new ConfigurationTreeWindowVM(column, new FilterSmartDetailsTreeViewModel { ShowOnlyNodesWithInsertDetails = true });

            // Duct curves show fewer nodes, in their own order. Two visible nodes share the
            // PointHeightRules tag.
            Assert.Equal(new[] { "PointSideRules", "PointEndRules", "PointHeightRules", "PointHeightRules", "ConfigurationGroup" }, Tags(ducts, true));
            // TreeNodes[8] counts hidden nodes too. Its tabs are captioned as split priorities,
            // and each holds a split rule.
            Assert.Equal("Split Priority 1", ducts.TreeNodes[8].TabsProvider[0].DisplayName);
            Assert.All(ducts.TreeNodes[8].TabsProvider, x => Assert.True(((SDRule)x.Data).IsSplitRule));
            Assert.Equal(new[] { "PointHeightRules", "ConfigurationGroup" }, Tags(fittings, true));
            // Only the line end node, which has a rule that inserts details, and the group node
            // stay visible.
            Assert.Equal(new[] { "LineEndRules", "ConfigurationGroup" }, Tags(columns, true));
            // Columns swap the end and top/bottom captions.
            Assert.Equal("treenodeLineTopBottomBased", columns.TreeNodes[1].DisplayName);
        }

        [Fact]
        public void GroupFilter_ShowsTheGroupsConfigurations_TagsNewOnesAndPublishesTheChange()
        {
            var repository = ConfigurationsGroupRepository.GetRepository();
            // Adding the same name twice gives two separate groups with different ids.
            var walls = repository.Add("Walls");
            var roofs = repository.Add("Roofs");
            var otherWalls = repository.Add("Walls");
            // The file is read back directly to show that each Add was saved at once.
            var saved = (List<ConfigurationGroupItem>)ApplicationData.DeserializeXml(typeof(List<ConfigurationGroupItem>), ConfigurationsGroupRepository.FileName);
            Assert.Equal(repository.GetAll().Select(x => x.Id + x.Name), saved.Select(x => x.Id + x.Name));
            var aggregator = new EventAggregator();
            var published = 0;
            aggregator.GetEvent<SmartDetailsConfigurationGroupChangedEvent>().Subscribe(() => published++);
            // The manager starts on the walls group, chosen by its id.
            var manager = new FilterByConfigGroupsManager(new ConfigurationsGroupRepositoryWithNoneAndNotAssigned(repository), aggregator, walls.Id);
            var inWalls = new SmartDetailsConfiguration();
            inWalls.ConfigurationGroup.Groups.Add(walls);
            var predefined = new SmartDetailsConfiguration { IsPedefinedConfig = true };
            var all = new List<SmartDetailsConfiguration> { inWalls, predefined };

            // Under walls, only the configuration tagged with walls is listed.
            Assert.Equal(new[] { inWalls }, manager.Filter(all));
            manager.CurrentGroup = manager.AvailableGroups.Single(x => x.Equals(roofs));
            // Changing the current group publishes the change event once.
            Assert.Equal(1, published);
            // Under roofs, the untagged predefined configuration is listed and inWalls is not.
            Assert.Equal(new[] { predefined }, manager.Filter(all));

            var created = new SmartDetailsConfiguration();
            // A new configuration is tagged with the current group. A duplicate adds the current
            // group to the configuration passed in.
            manager.OnCreateNewConfiguration(created);
            manager.OnConfigurationDuplicated(inWalls);
            manager.OnConfigurationDuplicated(inWalls);
            manager.CurrentGroup = manager.AvailableGroups.Single(x => x.Equals(otherWalls));
            manager.OnConfigurationDuplicated(inWalls);
            Assert.Equal(new[] { roofs }, created.ConfigurationGroup.Groups);
            // The second duplicate under roofs adds nothing more. otherWalls is a different group
            // from walls despite the same name, so it is added.
            Assert.Equal(new[] { walls, roofs, otherWalls }, inWalls.ConfigurationGroup.Groups);

            manager.CurrentGroup = ConfigurationGroupItem.GetNotAssignedItem();
            // Under "not assigned", a new configuration gets no group.
            manager.OnCreateNewConfiguration(predefined);
            Assert.Empty(predefined.ConfigurationGroup.Groups);
            // Under "not assigned", only the configuration without groups is listed.
            Assert.Equal(new[] { predefined }, manager.Filter(all));
        }
    }
}
