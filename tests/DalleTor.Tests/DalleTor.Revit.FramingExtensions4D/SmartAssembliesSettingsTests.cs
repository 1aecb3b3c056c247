/*
 * Tests the smart assemblies settings and the tree window built on them. The constructor deletes
 * the settings file before each test, so each Load starts from defaults. One test checks node tags
 * and visibility, and checks that tab pictures follow the settings as they change after the window
 * is built. The other test checks that saved settings load back with the priority lists at the
 * same counts.
 */
using System.Linq;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;
using DalleTor.Revit.FramingExtensions4D.Forms;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.SmartAssemblies
{
    [Collection(UserFolderCollection.Name)]
    public class SmartAssembliesSettingsTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts without a saved settings
        /// file.
        /// </summary>
        public SmartAssembliesSettingsTests()
        {
            ApplicationData.DeleteFile("SmartAssembliesSettings.xml");
        }

        [Fact]
        public void TreeWindow_BuildsItsNodesAndSwapsThePicturesAsTheSettingsChange()
        {
            var settings = SmartAssembliesSettingsVM.Load();
            // Set before the window is built, so it can take part in which nodes show.
            settings.HideOldUiOptions = true;
            var vm = new SmartAssembliesTreeWindowVM(settings);
            // Finds a tab by its tag across all nodes. It fails if the tag is missing or appears
            // more than once.
            TreeViewTabProviderBase Tab(string tag) => vm.TreeNodes.SelectMany(n => n.TabsProvider).OfType<TreeViewTabProviderBase>().Single(t => t.TAG == tag);

            Assert.Equal(new[] { "MainElementGeometry", "HostedNestedDetails", "HostedNestedMasses", "SmartDimensions", "Rebar", "DimPriority", "NotePositioning" },
                vm.TreeNodes.Select(n => n.TAG));
            // Visibility is given in the same node order as the tags above.
            Assert.Equal(new[] { true, false, false, true, false, true, true }, vm.TreeNodes.Select(n => n.IsVisible));
            Assert.EndsWith("\\OpeningsTLDC.png", Tab("Openings").TabInnerImage);
            Assert.EndsWith("\\StandartCutsTL.png", Tab("StandartCuts").TabInnerImage);

            // Each of these settings, changed after the window exists, changes the file name of
            // one tab's picture below.
            settings.PositioningRule = DimensionPositioningRules.NoRule;
            settings.JoinOpeningsInOneLine = true;
            settings.CutIsOpeningIfBiggerThen = 5;
            settings.MainElementPriorities.Priorities.Single(p => p.Item == RevitAssemblyViewType.ElevationBack).IsSelected = true;
            settings.DimesnionPrioritys.Priority.Single(p => p.Item == DimensionableItemType.HostedSteelElements).IsSelected = true;
            settings.RebarSettings.PerpendicularToViewPlane.PositioningRule = RebarDimensionPositioningRules.BottomRight;
            settings.DimesnionPrioritys.NotePositioningSettings.JoinDimensionCorners = true;

            // The picture paths are computed on each read, so they follow the settings without
            // rebuilding the window.
            Assert.EndsWith("\\OpeningsNSJDO.png", Tab("Openings").TabInnerImage);
            Assert.EndsWith("\\CommonDimensioningB.png", Tab("CommonDimensioningInView").TabInnerImage);
            Assert.EndsWith("\\DimensionPrioritySideHS.png", Tab("DimensioningPriority").TabOutterImage);
            Assert.EndsWith("\\RebarParallelAndPerpendicularNSBR.png", Tab("RebarParallelAndPerpendicular").TabInnerImage);
            Assert.EndsWith("\\NotePositioningC.png", Tab("NotesPositioning").TabInnerImage);
        }

        [Fact]
        public void Settings_AreReadBackAsSaved_WithEachPriorityOnce()
        {
            var settings = SmartAssembliesSettingsVM.Load();
            settings.PositioningRule = DimensionPositioningRules.NoRule;
            settings.DimesnionPrioritys.Priority.Single(p => p.Item == DimensionableItemType.Rebar).IsSelected = true;
            // Saving and then loading again checks the round trip through the settings file.
            settings.Save();

            var again = SmartAssembliesSettingsVM.Load();

            Assert.Equal(DimensionPositioningRules.NoRule, again.PositioningRule);
            // The counts are unchanged after loading, so loading does not add a second copy of
            // each priority. The single selected item is the Rebar priority that was saved.
            Assert.Equal(13, again.DimesnionPrioritys.Priority.Count);
            Assert.Equal(DimensionableItemType.Rebar, again.DimesnionPrioritys.Priority.Single(p => p.IsSelected).Item);
            Assert.Equal(3, again.MainElementPriorities.Priorities.Count);
        }
    }
}
