/*
 * Checks wall splitting end to end on SplitWallsModel. Most tests choose a split-point provider,
 * an IValueProvider from WallInfo to points, and pass it with a SpacingType to Split. Split runs
 * WallsSpliterBySpacingType in one transaction, and the results are read back with Pieces and
 * Cuts. Other tests go through SplitManager, the selection filters with queued picks of the test
 * selection, or WallsSplitterAroundDoor. Every model resets the saved settings, so panels of 6, no
 * gap, 0.5 from the ends and 3 splits apply unless a test passes others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementUtils;
using DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders;
using DalleTor.Revit.SmartWalls.BuisnessLogic.Selection;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers;
using DalleTor.Revit.SmartWalls.Classes;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.SplitExtentions.Enums;
using DalleTor.SplitExtentions.Settings;
using DalleTor.Tests.Utilities;
using Xunit;

namespace DalleTor.Tests.SmartWalls
{
    [Collection(UserFolderCollection.Name)]
    public class SplitWallsTests
    {
        /// <summary>As Core: the walls split in one transaction, rolled back unless Succeeded.</summary>
        private static SplitResult Split(SplitWallsModel model, IValueProvider<WallInfo, List<XYZ>> provider, SpacingType spacingType, params Wall[] walls)
        {
            model.DocH.StartTransaction("split", new SplitWallsFailuresPreprocessor(), null);
            // One splitter takes the whole list. Its SplitResult carries the overall Result and
            // the refused walls paired with their reasons.
            SplitResult result = new WallsSpliterBySpacingType(model.DocH, provider).SplitWalls(walls.ToList(), spacingType);
            model.DocH.CommitTransaction(result.Result != Autodesk.Revit.UI.Result.Succeeded);
            return result;
        }

        // A wall 20 long with a door 2 wide at 10; panels of 6, 3 splits, 0.5 from the ends.
        [Theory]
        [InlineData(SpacingType.Half, new[] { 10.0 })]
        [InlineData(SpacingType.AsMuchAsPossible, new[] { 5.0, 10, 15 })]
        [InlineData(SpacingType.FromStart, new[] { 6.0, 12, 18 })]
        [InlineData(SpacingType.FromEnd, new[] { 2.0, 8, 14 })]
        [InlineData(SpacingType.FromBoth, new[] { 6.0, 10, 14 })]
        [InlineData(SpacingType.WallMiddle, new[] { 4.0, 10, 16 })]
        [InlineData(SpacingType.WallMiddleAtIntervals, new[] { 1.0, 7, 13, 19 })]
        [InlineData(SpacingType.OpeningEdges, new[] { 9.0, 11 })]
        [InlineData(SpacingType.OpeningsMiddle, new[] { 10.0 })]
        [InlineData(SpacingType.WallMiddleAtIntervalsBetweenFeatureEdges, new[] { 1.5, 7.5, 12.5, 18.5 })]
        [InlineData(SpacingType.WallMiddleAtIntervalsBetweenOpeningEdgesAndOpeningsMiddle, new[] { 1.5, 7.5, 10, 12.5, 18.5 })]
        [InlineData(SpacingType.ByNumberOfSplits, new[] { 5.0, 10, 15 })]
        public void Each_spacing_rule_splits_where_its_name_says(SpacingType spacingType, double[] cuts)
        {
            // WallMiddle cuts at 10 and every 6 outwards. WallMiddleAtIntervals centres a panel
            // 7–13 on the middle and steps out to 1 and 19. OpeningEdges cuts at 9 and 11, and
            // OpeningsMiddle cuts at the door's centre 10. ByNumberOfSplits divides 20 into 3 + 1
            // = 4 equal pieces.
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(20);
            // BetweenFeatureEdges centres panels on each stretch between a wall end and a door
            // edge. The stretch 0–9 has its middle at 4.5, giving cuts at 1.5 and 7.5; the stretch
            // 11–20 has its middle at 15.5, giving 12.5 and 18.5. The last rule adds the door's
            // middle, 10, to these.
            model.AddDoor(wall, 10, 2);

            SplitResult result = Split(model, new SplitPointsProvider(model.DocH, spacingType), spacingType, wall);

            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, result.Result);
            // Piece starts equal the cut points here because the default gap is 0.
            Assert.Equal(cuts, model.Cuts());
        }

        /// <summary>
        /// Panels of 6 come in from each end. A 12-long wall meets at 6. A 24-long wall gets 6 and
        /// 18, and its rest of 6–18, longer than a panel, is cut at 12. A 12.3-long wall gets one
        /// cut at its middle, 6.15, instead of cuts at 6 and 6.3 around a rest of 0.3.
        /// </summary>
        [Theory]
        [InlineData(12, new[] { 6.0 })]
        [InlineData(24, new[] { 6.0, 12, 18 })]
        [InlineData(12.3, new[] { 6.15 })]
        public void Split_from_both_ends_cuts_where_the_panels_meet_or_in_the_middle_of_a_rest_longer_than_a_panel(double length, double[] cuts)
        {
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(length);

            Split(model, new SplitPointsProvider(model.DocH, SpacingType.FromBoth), SpacingType.FromBoth, wall);

            Assert.Equal(cuts, model.Cuts());
        }

        [Fact]
        public void A_gable_walls_top_boundary_splits_it_at_the_ridge()
        {
            var model = new SplitWallsModel();
            // The profile lies in the XZ plane: a rectangle 20 wide from height 3.5 to 13.5 with a
            // ridge at x 10, z 16. Each curve runs from one point to the next, and the last closes
            // back to the first.
            XYZ[] outline = { new XYZ(0, 0, 3.5), new XYZ(20, 0, 3.5), new XYZ(20, 0, 13.5), new XYZ(10, 0, 16), new XYZ(0, 0, 13.5) };
            Wall wall = null;
            model.Run(() => wall = Wall.Create(model.Doc, outline.Select((p, i) => (Curve)Line.CreateBound(p, outline[(i + 1) % outline.Length])).ToList(), model.Type.Id, model.Level.Id, true));

            // The ridge vertex is the only break in the top edge, so the wall is cut once, at x
            // 10.
            SplitResult result = Split(model, new SplitPointsByTopBoundaryProvider(model.DocH, SpacingType.Boundary), SpacingType.Boundary, wall);

            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, result.Result);
            Assert.Equal(new[] { 10.0 }, model.Cuts());
            // Each piece's sketch is listed as the x,z start points of its profile curves. They
            // are formatted invariantly so the decimal point does not depend on culture, and both
            // pieces keep their share of the sloped top.
            Assert.Equal(new[] { "0,3.5 10,3.5 10,16 0,13.5", "10,3.5 20,3.5 20,13.5 10,16" }, model.Walls()
                .Select(w => string.Join(" ", ((Sketch)model.Doc.GetElement(w.SketchId)).Profile.Cast<CurveArray>().Single().Cast<Curve>()
                    .Select(c => FormattableString.Invariant($"{c.GetEndPoint(0).X},{c.GetEndPoint(0).Z}")))).OrderBy(p => p));
            // A plain 8-long wall has a flat top with no break, so it comes back in InvalidWalls
            // with SplitElementNotFound.
            Assert.Equal(SplitResultEnum.SplitElementNotFound, Split(model, new SplitPointsByTopBoundaryProvider(model.DocH, SpacingType.Boundary), SpacingType.Boundary, model.AddWall(8)).InvalidWalls.Single().Item2);
        }

        [Fact]
        public void Pieces_keep_the_wall_and_its_properties_leave_the_gap_and_keep_their_doors()
        {
            // A gap of 0.2 is centred on each cut at 6, 12 and 18, so pieces stop 0.1 before a cut
            // and start 0.1 after it.
            var model = new SplitWallsModel(gap: 0.2);
            Wall wall = model.AddWall(20);
            FamilyInstance door = model.AddDoor(wall, 14, 1);

            Split(model, new SplitPointsProvider(model.DocH, SpacingType.FromStart), SpacingType.FromStart, wall);

            Assert.Equal(new[] { new[] { 0, 5.9 }, new[] { 6.1, 11.9 }, new[] { 12.1, 17.9 }, new[] { 18.1, 20.0 } }, model.Pieces());
            // The original wall becomes the first piece and keeps its start at 0.
            Assert.Equal(0, ((LocationCurve)wall.Location).Curve.GetEndPoint(0).X);
            foreach (Wall piece in model.Walls())
            {
                Assert.Same(model.Type, piece.WallType);
                Assert.Equal(model.Level.Id, piece.LevelId);
                Assert.Equal(10, piece.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble());
                Assert.Equal(0.5, piece.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble());
                Assert.Equal(1, piece.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT).AsInteger());
            }

            // The door at 14 spans 13.5 to 14.5 and falls on the piece 12.1–17.9. The first
            // instance is no longer valid, and a single door with the same symbol is hosted by
            // that piece.
            FamilyInstance moved = Assert.Single(model.Doors());
            Assert.False(door.IsValidObject);
            Assert.Equal(12.1, ((LocationCurve)((Wall)moved.Host).Location).Curve.GetEndPoint(0).X, 6);
            Assert.Same(model.DoorSymbol, moved.Symbol);
        }

        [Fact]
        public void A_door_across_a_cut_stays_on_its_piece_and_cuts_the_next()
        {
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(20);
            // The door spans 4.5 to 6.5, across the cut at 6.
            FamilyInstance door = model.AddDoor(wall, 5.5, 2);

            Split(model, new SplitPointsProvider(model.DocH, SpacingType.FromStart), SpacingType.FromStart, wall);

            // The door stays on the original wall, now the 0–6 piece, and cuts the piece that
            // starts at 6. The exact comparison with 6 holds because the gap is 0.
            Assert.Same(wall, door.Host);
            Wall next = model.Walls().Single(w => ((LocationCurve)w.Location).Curve.GetEndPoint(0).X == 6);
            Assert.True(InstanceVoidCutUtils.InstanceVoidCutExists(next, door));
        }

        [Theory]
        [InlineData(0.8, SplitResultEnum.DistFromEndIsTooSmall)]
        [InlineData(20, SplitResultEnum.SplitElementNotFound)]
        public void A_wall_that_cannot_be_split_is_reported_and_left_as_it_is(double length, SplitResultEnum reason)
        {
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(length);
            // A grid at x 30 lies beyond the wall's end, so a grid split of the 20-long wall finds
            // nothing to cut.
            model.Run(() => Grid.Create(model.Doc, Line.CreateBound(new XYZ(30, -5, 0), new XYZ(30, 5, 0))));
            // A 0.8-long wall split in Half has its only cut at 0.4, closer than 0.5 to both ends,
            // so it is refused with DistFromEndIsTooSmall. Longer walls use the by-category
            // provider with all elements, which here are grids.
            IValueProvider<WallInfo, List<XYZ>> provider = length < 1
                ? new SplitPointsProvider(model.DocH, SpacingType.Half)
                : (IValueProvider<WallInfo, List<XYZ>>)SplitPointsByGridsPlanesProvider.Construct(model.DocH, SplitBy.ExistingReferencePlanesByCategory, SplitDirection.Vertical, true);

            SplitResult result = Split(model, provider, SpacingType.Unknown, wall);

            // The refused wall is reported once with its reason, and the document still holds it
            // as its only wall.
            Assert.NotEqual(Autodesk.Revit.UI.Result.Succeeded, result.Result);
            Assert.Equal(Tuple.Create((Element)wall, reason), Assert.Single(result.InvalidWalls));
            Assert.Single(model.Walls());
        }

        [Theory]
        [InlineData(SplitBy.ExistingReferencePlanesByCategory, true, new[] { 5.0, 12 })]
        [InlineData(SplitBy.ExistingReferencePlanesByCategory, false, new[] { 12.0 })]
        [InlineData(SplitBy.ExistingReferencePlanes, true, new[] { 4.0, 15 })]
        [InlineData(SplitBy.ExistingReferencePlanes, false, new[] { 15.0 })]
        public void Grids_and_reference_planes_all_or_selected_split_where_they_cross(SplitBy splitBy, bool all, double[] cuts)
        {
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(20);
            Grid selectedGrid = null;
            ReferencePlane selectedPlane = null;
            // The grids are a vertical one at 5, a diagonal from (10,-5) to (14,5) that crosses
            // the wall's line y 0 at x 12, and one along y 3 that never crosses it. The planes are
            // vertical at x 4 and x 15, plus a horizontal one at height 8 that gives no vertical
            // cut.
            model.Run(() =>
            {
                Grid.Create(model.Doc, Line.CreateBound(new XYZ(5, -5, 0), new XYZ(5, 5, 0)));
                selectedGrid = Grid.Create(model.Doc, Line.CreateBound(new XYZ(10, -5, 0), new XYZ(14, 5, 0)));
                Grid.Create(model.Doc, Line.CreateBound(new XYZ(0, 3, 0), new XYZ(20, 3, 0)));
                model.Doc.Create.NewReferencePlane(new XYZ(4, 0, 0), new XYZ(4, 5, 0), XYZ.BasisZ, null);
                selectedPlane = model.Doc.Create.NewReferencePlane(new XYZ(15, 0, 0), new XYZ(15, 5, 0), XYZ.BasisZ, null);
                model.Doc.Create.NewReferencePlane(new XYZ(0, 0, 8), new XYZ(5, 0, 8), XYZ.BasisY, null);
            });
            // Only the diagonal grid and the plane at 15 are selected. With all set to false, each
            // mode keeps its own kind from this selection, so grids give 12 and planes give 15.
            model.UiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { selectedGrid.Id, selectedPlane.Id });

            var provider = SplitPointsByGridsPlanesProvider.Construct(model.DocH, splitBy, SplitDirection.Vertical, all);
            Split(model, provider, SpacingType.Unknown, wall);

            Assert.Equal(cuts, model.Cuts());
        }

        [Fact]
        public void Picked_ends_split_each_wall_from_its_end()
        {
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(20);
            var uiDoc = model.UiApp.ActiveUIDocument;
            // The queued pick lands at x 18, nearer the wall's end at 20.
            uiDoc.Selection.Picks.Enqueue(new Reference(wall) { GlobalPoint = new XYZ(18, 0, 3) });

            List<Reference> references = SelectionUtils.PromptUserToSelectInModelReferenceMultiEscape(uiDoc, ObjectType.Element,
                new StraightWallSelectionFilter(StraightWallSelectionFilter.IsBasicWall), "");
            // The picked point chooses a spacing type for the wall, paired with its UniqueId. Near
            // the end, the wall splits from the end, giving 14, 8 and 2 as FromEnd does.
            var spacing = references.Select(r => Tuple.Create(wall.UniqueId, SplitManager.GetSpacingTypeByPickedEnd(wall, r.GlobalPoint))).ToList();
            Split(model, new SplitPointsProviderByReferenseEnd(model.DocH, spacing), SpacingType.Unknown, wall);

            Assert.Equal(new[] { 2.0, 8, 14 }, model.Cuts());
        }

        /// <summary>A wall crossing at x = 8: core faces at 7.8 and 8.2, finish faces at 7.7 and 8.3.</summary>
        private static Wall CrossingWall(SplitWallsModel model)
        {
            return model.AddWall(new XYZ(8, -5, 3), new XYZ(8, 5, 3));
        }

        [Fact]
        public void Picked_core_faces_split_the_wall_and_other_faces_are_refused()
        {
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(20);
            Wall crossing = CrossingWall(model);
            var uiDoc = model.UiApp.ActiveUIDocument;
            // The queued face picks are a finish face at 8.3, a core face at 8.2, the same core
            // face again, and the other core face at 7.8. The filter receives the list of
            // references already taken.
            foreach (double x in new[] { 8.3, 8.2, 8.2, 7.8 })
                uiDoc.Selection.Picks.Enqueue(new PlanarFace(crossing, new XYZ(x, 0, 5), XYZ.BasisX).Reference);

            var references = new List<Reference>();
            bool escape = false;
            // The prompt repeats until escape is reported. The finish face and the repeated 8.2
            // are refused and add nothing, which leaves two references.
            while (!escape)
            {
                var reference = SelectionUtils.PromptUserToSelectInModelReference(uiDoc, ObjectType.Face,
                    new WallPickedByCoreFaceSelectionFilter(model.Doc, wall, references), "", out escape);
                if (reference != null)
                    references.Add(reference);
            }

            Split(model, SplitPointByCoreFacesProvider.Construct(model.DocH, wall, references), SpacingType.Unknown, wall);

            Assert.Equal(2, references.Count);
            // Cuts at both core faces leave pieces starting at 0, 7.8 and 8.2, with the middle
            // piece lying within the crossing wall's core.
            Assert.Equal(new[] { 0, 7.8, 8.2 }, model.Walls().Where(w => w.Id != crossing.Id)
                .Select(w => Math.Round(((LocationCurve)w.Location).Curve.GetEndPoint(0).X, 6)).OrderBy(x => x).ToArray());
        }

        [Fact]
        public void Crossing_walls_split_the_wall_at_their_core_centre()
        {
            var model = new SplitWallsModel();
            Wall wall = model.AddWall(20);
            Wall crossing = CrossingWall(model);
            Wall parallel = model.AddWall(new XYZ(0, 4, 3), new XYZ(20, 4, 3));
            var filter = new WallPickedByCoreCenterSelectionFilter(model.Doc, wall);
            // The parallel wall at y 4 never crosses the split wall and is refused, while the
            // crossing wall is accepted.
            Assert.False(filter.AllowElement(parallel));
            Assert.True(filter.AllowElement(crossing));

            // The crossing wall's core centre is its location line at x 8, so the wall is cut once
            // there.
            var result = new SplitManager(model.DocH).SplitByCoreCenter(new List<Wall> { crossing }, wall);

            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, result);
            Assert.Equal(new[] { 0.0, 8.0 }, model.Walls().Where(w => w.Id != crossing.Id && w.Id != parallel.Id)
                .Select(w => ((LocationCurve)w.Location).Curve.GetEndPoint(0).X).OrderBy(x => x).ToArray());
        }

        [Fact]
        public void A_door_split_cuts_its_wall_outside_the_opening_edges_with_the_door_split_gap()
        {
            // The model's gap of 0.5 is not used by this split. The door gap comes from the
            // horizontal spacing setting saved next, which is 0.2.
            var model = new SplitWallsModel(gap: 0.5);
            new HorizontalSplitSettingsBySpacingRepositoryProvider().Save(new List<SplitBySpacingSettings> { new SplitBySpacingSettings { Gap = 0.2 } });
            Wall wall = model.AddWall(20);
            FamilyInstance door = model.AddDoor(wall, 10, 2);
            model.UiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { door.Id });

            // The door is taken from the current selection together with its host wall.
            var doors = DoorSelectionManager.GetSelectedDoorsWithWallHostOrPrompt(model.UiApp.ActiveUIDocument, "");
            model.DocH.StartTransaction("door", new SplitWallsFailuresPreprocessor(), null);
            SplitResult result = new WallsSplitterAroundDoor(model.DocH).SplitWalls(doors);
            // False is passed whatever the split returned, so the transaction is committed.
            model.DocH.CommitTransaction(false);

            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, result.Result);
            // The door edges at 9 and 11 become exact piece ends, and the 0.2 gaps lie outside
            // them, at 8.8–9 and 11–11.2.
            Assert.Equal(new[] { new[] { 0, 8.8 }, new[] { 9.0, 11 }, new[] { 11.2, 20.0 } }, model.Pieces());
            // The door ends up hosted by the 9–11 piece.
            Assert.Equal(9, ((LocationCurve)((Wall)Assert.Single(model.Doors()).Host).Location).Curve.GetEndPoint(0).X, 6);
        }
    }
}
