/*
 * Tests sheathing and part configurations and the splitting of wall parts by them, using Revit
 * model doubles. The first test saves a configuration to its repository and reads it back. It then
 * builds configuration trees and checks which nodes and tabs are visible for the frame host type
 * and for the join metadata a configuration carries. Further tests read wall join types from real
 * wall geometry and split a wall's exterior layer into sheets through ModifyPartSplit. In these
 * split tests, InitData and a repository must be given to the splitter before
 * ResetAndSplitSelectedPart. Two helpers build a three-layer wall with parts and list its exterior
 * sheets as bounding-box ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.ElementUtils.PartUtilities;
using DalleTor.Revit.FramingExtensions4D;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.Parts;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify;
using DalleTor.Revit.FramingExtensions4D.Config;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;
using DalleTor.Revit.FramingExtensions4D.FramingJoins.JoinTypes;
using DalleTor.Tests.DecomposeWalls;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.PartConfiguration
{
    /// <summary>
    /// Shares the user folder collection, so tests that write ApplicationData files run one at a
    /// time.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class PartConfigurationTests
    {
        [Fact]
        public void SavedConfigurationsReadBack_AndTheTreeShowsTheNodesAndTabsTheHostAndThePartUse()
        {
            // Removing the saved file makes GetRepository start again from its built-in content.
            ApplicationData.DeleteFile(PartOrSheathingConfigurationVmRepository<SheathingConfigurationVM>.FileName);
            var repository = PartOrSheathingConfigurationVmRepository<SheathingConfigurationVM>.GetRepository();
            var osb = new SheathingConfigurationVM { ConfigurationName = "OSB" };
            osb.SheatingDimensionSettings.Vertical.Width = 4;
            repository.Configurations.Add(new RepositoryItem<SheathingConfigurationVM>(osb));
            // After Save, a fresh GetRepository is used to read the configurations back.
            repository.Save();

            var read = PartOrSheathingConfigurationVmRepository<SheathingConfigurationVM>.GetRepository().Configurations.Select(x => x.Item).ToList();

            // The repository supplies a "Default" configuration ahead of the one that was added.
            // The GUID and width that were saved come back unchanged.
            Assert.Equal(new[] { "Default", "OSB" }, read.Select(x => x.ConfigurationName));
            Assert.Equal(osb.GUID, read[1].GUID);
            Assert.Equal(4, read[1].SheatingDimensionSettings.Vertical.Width);

            // The tree reads the global host type when it is built. floorTree keeps its floor
            // nodes after the global is set back to WALL for the trees below.
            GLOBAL_STATE.FRAME_HOST_TYPE = FRAME_HOST_TYPE_ENUM.FLOOR;
            var floorTree = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(read[1]);
            GLOBAL_STATE.FRAME_HOST_TYPE = FRAME_HOST_TYPE_ENUM.WALL;
            var vm = read[0];
            var tree = new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(vm);

            // A floor has no corner nodes and no T connection node.
            Assert.Equal(new[] { "SheatingDimensions", "SheathingLayout", "DivisionProfile", "SheathingMark", "Opening", "FConnection" },
                floorTree.TreeNodes.Where(x => x.IsVisible).Select(x => x.TAG));
            Assert.Equal(new[] { "SheatingDimensions", "SheathingLayout", "DivisionProfile", "SheathingMark", "Opening", "LOutterCornerInner", "VOutterCornerInner", "FConnection", "TConnection" },
                tree.TreeNodes.Where(x => x.IsVisible).Select(x => x.TAG));
            // The last node's Data is the configuration's own nailing settings object, not a copy.
            Assert.Same(vm.CncNailingSettings, tree.TreeNodes.Last().Data);

            // An exterior part whose wall turns an outer L corner at its start and ends free.
            vm.Visibility = new SheathingConfigurationVM.VisibilitySettings(new ModifyPartSplit.PartMetadata(true, true, new WallJoinInfo(WallJoinType.L), new WallJoinInfo(WallJoinType.F)));
            // Visibility is set after the tree was built, yet the node shows this change, so node
            // visibility is read from the configuration each time.
            Assert.True(tree.TreeNodes.Single(x => x.TAG == "VOutterCornerInner").IsVisible);

            // With unused tabs hidden, this part keeps only the nodes for joins it has: the L
            // corner at its start and the free end. VOutterCornerInner and TConnection drop out.
            vm.HideUnusedTabs = true;

            Assert.Equal(new[] { "SheatingDimensions", "SheathingLayout", "DivisionProfile", "SheathingMark", "Opening", "LOutterCornerInner", "FConnection" },
                tree.TreeNodes.Where(x => x.IsVisible).Select(x => x.TAG));
            // Tab visibility is listed in tab order for each node.
            Assert.Equal(new[] { false, false, true, false }, tree.TreeNodes.Single(x => x.TAG == "LOutterCornerInner").TabsProvider.Select(x => x.IsVisible));
            Assert.Equal(new[] { false, true }, tree.TreeNodes.Single(x => x.TAG == "SheathingLayout").TabsProvider.Select(x => x.IsVisible));
            Assert.Equal(new[] { false, false, false, true }, tree.TreeNodes.Single(x => x.TAG == "FConnection").TabsProvider.Select(x => x.IsVisible));

            vm.HideUnusedTabs = false;

            // Turning the option off shows again the nodes it had hidden.
            Assert.True(tree.TreeNodes.Single(x => x.TAG == "TConnection").IsVisible);

            var part = new PartConfigurationVM();
            var partTree = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(part);
            // An LI join at the start and a T join at the end, with false as the first metadata
            // value this time.
            part.Visibility = new PartConfigurationVM.VisibilitySettings(new ModifyPartSplit.PartMetadata(false, true, new WallJoinInfo(WallJoinType.LI), new WallJoinInfo(WallJoinType.T)));
            part.HideUnusedTabs = true;

            // Here TConnection stays and FConnection is hidden, because the part ends in a T and
            // not free.
            Assert.Equal(new[] { "SheatingDimensions", "SheathingLayout", "DivisionProfile", "SheathingMark", "Opening", "LOutterCornerInner", "TConnection" },
                partTree.TreeNodes.Where(x => x.IsVisible).Select(x => x.TAG));
            Assert.Equal(new[] { true, false }, partTree.TreeNodes.Single(x => x.TAG == "LOutterCornerInner").TabsProvider.Select(x => x.IsVisible));
            // The first tabs of the layout and division nodes carry different captions.
            Assert.NotEqual(partTree.TreeNodes[1].TabsProvider[0].DisplayName, partTree.TreeNodes[2].TabsProvider[0].DisplayName);
        }

        [Fact]
        public void WallJoins_AreReadFromTheWallsMeetingEachEnd()
        {
            var model = new LayeredWallsModel();
            var type = model.AddType("Core", (0.5, MaterialFunctionAssignment.Structure));
            // Makes a wall on a line at height 3, 8 high, with no offset, not flipped, and
            // structural.
            Wall Add(double x0, double y0, double x1, double y1) =>
                Wall.Create(model.Doc, Line.CreateBound(new XYZ(x0, y0, 3), new XYZ(x1, y1, 3)), type.Id, model.Level.Id, 8, 0, false, true);
            Wall wall, butting;
            using (var tr = new Transaction(model.Doc, "walls"))
            {
                tr.Start();
                // The wall runs along +x from (0,0) to (10,0). A second wall leaves its end toward
                // -y, a third leaves its start toward +y, and "butting" rises from (3,-5) to meet
                // it at x=3.
                wall = Add(0, 0, 10, 0);
                Add(10, 0, 10, -6);
                Add(0, 0, 0, 6);
                butting = Add(3, -5, 3, 0);
                tr.Commit();
            }

            // Expected: LI at the wall's start and L at its end. The butting wall has F at its
            // free start and FTI where it meets the middle of the wall.
            Assert.Equal(new[] { WallJoinType.LI, WallJoinType.L, WallJoinType.F, WallJoinType.FTI },
                new[] { WallJoinInfo.Create(wall, 0), WallJoinInfo.Create(wall, 1), WallJoinInfo.Create(butting, 0), WallJoinInfo.Create(butting, 1) }.Select(x => x._wall0JoinType).ToArray());
        }

        [Fact]
        public void ModifyPartSplit_CancelChangesNothing_AndTheResetPartIsSplitIntoTheConfiguredSheets()
        {
            var model = new LayeredWallsModel();
            // 10 long and 8 high, so its parts span x 0..10 and z 3..11.
            Wall wall = AddWallWithParts(model, 10, 8);

            var uiDoc = model.UiApp.ActiveUIDocument;
            var outer = wall.GetAllParts().First();

            // No pick is queued, so the prompt returns Cancelled and the wall keeps its three
            // layer parts.
            Assert.Equal(Result.Cancelled, new ModifyPartSplit(uiDoc).PromptToModifyPartSplit());
            Assert.Equal(3, wall.GetAllParts().Count);

            var config = new SheathingConfigurationVM { ConfigurationName = "OSB" };
            config.SheatingDimensionSettings.Vertical.Width = 4;
            config.SheatingDimensionSettings.Vertical.Length = 5;
            // The queued reference is what GetPartToModify returns as the picked part.
            uiDoc.Selection.Picks.Enqueue(new Reference(outer));
            var splitter = new ModifyPartSplit(uiDoc);
            var picked = splitter.GetPartToModify();
            splitter.InitData([picked], wall.GetAllParts(), new FramingHost(wall));
            // The dummy repository supplies this configuration as the exterior sheathing one that
            // the split uses.
            splitter.SheathingConfigRepository = new DummyPartOrSheathingRepository(new PartOrSheathingConfiguration(config, null, FrameLayerType.ExternalSheathing));

            Assert.Same(outer, picked);
            Assert.Single(splitter.ExternalSheathingLayersAndParts);
            Assert.Equal(Result.Succeeded, splitter.ResetAndSplitSelectedPart(picked, model.Doc));
            // Sheets 4 wide from the start give 0-4, 4-8 and a rest of 8-10. Sheets 5 long from
            // z=3 give 3-8, and the rest gives 8-11.
            Assert.Equal(new[] { (0.0, 4.0, 3.0, 8.0), (0, 4, 8, 11), (4, 8, 3, 8), (4, 8, 8, 11), (8, 10, 3, 8), (8, 10, 8, 11) }, Sheets(wall));

            config.SheatingLayoutSettings.OuterSheathing.HorizontalSheatingPlacementDirection = HorizontalSheathingDirection.FromEnd;
            // InitData is called again so the splitter works from the parts that exist after the
            // first split.
            splitter.InitData([picked], wall.GetAllParts(), new FramingHost(wall));
            splitter.ResetAndSplitSelectedPart(wall.GetAllParts().Last(), model.Doc);

            // Laid out from the end, the full sheets are 6-10 and 2-6, and the 2-wide rest falls
            // at the start.
            Assert.Equal(new[] { (0.0, 2.0, 3.0, 8.0), (0, 2, 8, 11), (2, 6, 3, 8), (2, 6, 8, 11), (6, 10, 3, 8), (6, 10, 8, 11) }, Sheets(wall));
            // The part keeps the configuration that was applied, with the changed direction, so it
            // can be read back later.
            var kept = new PartSplitInfoProvider().Provide(outer);
            Assert.Equal(config.GUID, kept.AppliedSplitConfiguration.GUID);
            Assert.Equal(HorizontalSheathingDirection.FromEnd, kept.Configuration.GetLayoutSettings().HorizontalSheatingPlacementDirection);
        }

        [Fact]
        public void ASplitFromBothEnds_CutsTheRestWiderThanASheetInItsMiddle()
        {
            var model = new LayeredWallsModel();
            Wall wall = AddWallWithParts(model, 7, 4);
            var config = new SheathingConfigurationVM();
            // Width 1.2 on a 7-long wall. The wall is 4 high and sheets are 5 long, so there is a
            // single row and only the x ranges are compared.
            config.SheatingDimensionSettings.Vertical.Width = 1.2;
            config.SheatingDimensionSettings.Vertical.Length = 5;
            config.SheatingLayoutSettings.OuterSheathing.HorizontalSheatingPlacementDirection = HorizontalSheathingDirection.Both;
            var splitter = new ModifyPartSplit(model.UiApp.ActiveUIDocument);
            splitter.InitData(wall.GetAllParts(), wall.GetAllParts(), new FramingHost(wall));
            splitter.SheathingConfigRepository = new DummyPartOrSheathingRepository(new PartOrSheathingConfiguration(config, null, FrameLayerType.ExternalSheathing));

            Assert.Equal(Result.Succeeded, splitter.ResetAndSplitSelectedPart(wall.GetAllParts().First(), model.Doc));
            // Two sheets from each end reach 2.4 and 4.6. The 2.2 left is wider than one sheet, so
            // it is cut at its middle, 3.5.
            Assert.Equal(new[] { (0.0, 1.2), (1.2, 2.4), (2.4, 3.5), (3.5, 4.6), (4.6, 5.8), (5.8, 7.0) },
                Sheets(wall).Select(x => (Math.Round(x.Item1, 6), Math.Round(x.Item2, 6))));
        }

        /// <summary>
        /// A layered wall from (0,0) of the length and height, divided into parts.
        /// </summary>
        private static Wall AddWallWithParts(LayeredWallsModel model, double length, double height)
        {
            // Layer thicknesses of 0.05, 0.5 and 0.05, which CreateParts turns into three parts,
            // one per layer.
            var type = model.AddType("Layered", (0.05, MaterialFunctionAssignment.Finish1), (0.5, MaterialFunctionAssignment.Structure), (0.05, MaterialFunctionAssignment.Substrate));
            using (var tr = new Transaction(model.Doc, "wall"))
            {
                tr.Start();
                Wall wall = Wall.Create(model.Doc, Line.CreateBound(new XYZ(0, 0, 3), new XYZ(length, 0, 3)), type.Id, model.Level.Id, height, 0, false, true);
                PartUtils.CreateParts(model.Doc, [wall.Id]);
                tr.Commit();
                return wall;
            }
        }

        /// <summary>
        /// The undivided parts of the wall's exterior layer: along the wall from, to; bottom, top.
        /// </summary>
        private static List<(double, double, double, double)> Sheets(Wall wall)
        {
            // Leaves out parts that were divided further and keeps the leaf parts of layer index
            // 0. They are ordered along the wall first and then from the bottom up.
            return PartUtils.GetAssociatedParts(wall.Document, wall.Id, false, true).Select(wall.Document.GetElement).Cast<Part>()
                .Where(p => p.get_Parameter(BuiltInParameter.DPART_LAYER_INDEX).AsInteger() == 0)
                .Select(p => p.get_BoundingBox(null)).Select(b => (b.Min.X, b.Max.X, b.Min.Z, b.Max.Z))
                .OrderBy(x => x.Item1).ThenBy(x => x.Item3).ToList();
        }
    }
}
