/*
 * Exercises the wall-framing commands against a Revit document built by FramedWallModel: deleting
 * members copied into a wall's frame, framing a wall from selected model lines, and framing when
 * no member type is loaded. FramedWallModel adds a title-block symbol and a structural framing
 * stud symbol, places members of that stud type, and adds walls whose TotalFrame is persisted on
 * layer 0. Every change to the document goes through Run, which wraps it in one started and
 * committed transaction. Commands get their input from the selection's element ids and its queue
 * of picks, and results are read back with TotalFrame.GetFrames.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Studs.Services;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes;
using DalleTor.Tests.Utilities;
using Xunit;

namespace DalleTor.Tests.Framing
{
    /// <summary>
    /// A wall from (0,0,0) to (12,0,0), 8 high, framed on its layer 0, and a member type loaded
    /// after a title block.
    /// </summary>
    public class FramedWallModel
    {
        public readonly Document Doc = new Document();
        public readonly UIDocument UiDoc;
        public readonly FamilySymbol Stud;

        public FramedWallModel()
        {
            UiDoc = new UIDocument(Doc);
            // Added before the stud, so the stud is not the document's only FamilySymbol; the
            // frame-by-lines test checks that every placed member uses Stud and not this title
            // block.
            Doc.AddElement(new FamilySymbol { Name = "A1", Category = new Category(BuiltInCategory.OST_TitleBlocks, "Title Blocks") });
            // Stud belongs to a "Stud" family in Structural Framing; the missing-type test deletes
            // it to leave no framing type loaded.
            Stud = Doc.AddElement(new FamilySymbol { Name = "2x4", Family = Doc.AddElement(new Family { Name = "Stud" }),
                Category = new Category(BuiltInCategory.OST_StructuralFraming, "Structural Framing") });
        }

        /// <summary>
        /// Creates a wall 12 long and 8 high along X at the given y, then persists a TotalFrame on
        /// its layer 0 with one NoggingManager and the UniqueIds of the copied members, which the
        /// delete commands later look up through the frame. Call it inside Run, since Wall.Create
        /// and PersistOn change the document.
        /// </summary>
        public Wall AddFramedWall(double y, params FamilyInstance[] copied)
        {
            var wall = Wall.Create(Doc, Line.CreateBound(new XYZ(0, y, 0), new XYZ(12, y, 0)), ElementId.InvalidElementId, ElementId.InvalidElementId, 8, 0, false, true);
            var frame = new TotalFrame();
            frame.NoggingManagers.Managers.Add(new NoggingManager());
            frame.ExternalAdditionalFrameElements.CopiedFrameElements.ElementUIDs.AddRange(copied.Select(x => x.UniqueId));
            frame.PersistOn(wall, 0);
            return wall;
        }

        public FamilyInstance AddMember(XYZ start, XYZ end)
        {
            // Revit needs a symbol to be active before instances of it are placed.
            Stud.Activate();
            return Doc.Create.NewFamilyInstance(Line.CreateBound(start, end), Stud, null, StructuralType.Beam);
        }

        /// <summary>
        /// Runs command between Start and Commit of a single transaction and returns its result; if
        /// command throws, the using disposes the transaction without committing it.
        /// </summary>
        public T Run<T>(System.Func<T> command)
        {
            using (var tr = new Transaction(Doc, "command"))
            {
                tr.Start();
                T result = command();
                tr.Commit();
                return result;
            }
        }

        /// <summary>
        /// Reads each member's location line and sorts by start X, then by direction Z. Example: a
        /// nogging from (4,0,4) and a stud from (4,0,1) both start at X 4, but the nogging's
        /// Direction.Z is 0 and the stud's is 1, so the nogging comes first. Throws if a member's
        /// location is not a LocationCurve holding a Line.
        /// </summary>
        public static List<Line> Lines(IEnumerable<Element> members)
        {
            return members.Select(x => (Line)((LocationCurve)x.Location).Curve).OrderBy(x => x.GetEndPoint(0).X).ThenBy(x => x.Direction.Z).ToList();
        }
    }

    /// <summary>
    /// Tests in one xUnit collection do not run in parallel; this class clears and reads the static
    /// FramingMissingTypesErrorLoger.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class FramesTests
    {
        /// <summary>
        /// Walls A (y 0) and B (y 5) each hold two copied members. With wall A selected, the first
        /// command is expected to delete both of A's members and empty its list. With a queued pick
        /// of b1, the second deletes only b1, keeps b2 in B's list and clears the selection. With
        /// only wall B selected and no pick queued, it is expected to return Cancelled.
        /// </summary>
        [Fact]
        public void DeletingCopiedMembers_RemovesAllOfAPickedWallThenOnlyThePickedOne_AndTheFramesReadBackWithoutThem()
        {
            var model = new FramedWallModel();
            // Members are placed in their own transaction before the walls, because AddFramedWall
            // stores their UniqueIds.
            var (a1, a2, b1, b2) = model.Run(() => (model.AddMember(new XYZ(2, 0, 0), new XYZ(2, 0, 8)), model.AddMember(new XYZ(3, 0, 0), new XYZ(3, 0, 8)),
                model.AddMember(new XYZ(2, 5, 0), new XYZ(2, 5, 8)), model.AddMember(new XYZ(3, 5, 0), new XYZ(3, 5, 8))));
            var (wallA, wallB) = model.Run(() => (model.AddFramedWall(0, a1, a2), model.AddFramedWall(5, b1, b2)));

            model.UiDoc.Selection.SetElementIds(new List<ElementId> { wallA.Id });
            Assert.Equal(Result.Succeeded, model.Run(() => DeleteCopiedElementService.PromptToRestoreDeletedStuds(model.UiDoc)));
            Assert.False(a1.IsValidObject || a2.IsValidObject);
            Assert.Empty(TotalFrame.GetFrames(wallA).Single().ExternalAdditionalFrameElements.CopiedFrameElements.ElementUIDs);

            model.UiDoc.Selection.Picks.Enqueue(new List<Reference> { new Reference(b1) });
            Assert.Equal(Result.Succeeded, model.Run(() => DeleteCopiedElementService.PromptToRestoreSelectedDeletedStuds(model.UiDoc)));
            Assert.False(b1.IsValidObject);
            Assert.True(b2.IsValidObject);
            Assert.Equal(new[] { b2.UniqueId }, TotalFrame.GetFrames(wallB).Single().ExternalAdditionalFrameElements.CopiedFrameElements.ElementUIDs);
            Assert.Empty(model.UiDoc.Selection.GetElementIds());

            model.UiDoc.Selection.SetElementIds(new List<ElementId> { wallB.Id });
            Assert.Equal(Result.Cancelled, model.Run(() => DeleteCopiedElementService.PromptToRestoreSelectedDeletedStuds(model.UiDoc)));
        }

        /// <summary>
        /// Five model lines: a stud line at x 4 from z 1 to 7, a full-height line at x 8, a
        /// horizontal at z 4 from x 4 to 8, a horizontal at x 14 to 15 beyond the 12-long wall, and
        /// an arc. Without a wall pick the command is expected to fail and store no
        /// AdditionalElementsManager. With the wall picked, it records two vertical and one
        /// horizontal element and places three members, so the outlying line and the arc give none.
        /// </summary>
        [Fact]
        public void FrameByLines_MakesStudsOfVerticalLinesAndANoggingOfAHorizontalLineBetweenThem_AndIgnoresACurvedLine()
        {
            var model = new FramedWallModel();
            Wall wall = model.Run(() => model.AddFramedWall(0));
            var lines = new[]
            {
                Line.CreateBound(new XYZ(4, 0, 1), new XYZ(4, 0, 7)),
                Line.CreateBound(new XYZ(8, 0, 0), new XYZ(8, 0, 8)),
                Line.CreateBound(new XYZ(4, 0, 4), new XYZ(8, 0, 4)),
                Line.CreateBound(new XYZ(14, 0, 4), new XYZ(15, 0, 4)),
            }.Select(x => (Curve)x).Concat(new[] { Arc.Create(new XYZ(1, 0, 1), new XYZ(3, 0, 1), new XYZ(2, 0, 2)) })
                .Select(x => model.Doc.AddElement(new ModelLine { GeometryCurve = x })).ToList();
            model.UiDoc.Selection.SetElementIds(lines.Select(x => x.Id).ToList());
            Assert.Equal(Result.Failed, model.Run(() => new FrameByLinesService().FrameByLines(model.UiDoc)));
            Assert.Null(TotalFrame.GetFrames(wall).Single().AdditionalElementsManager);

            // The selection is set again, so the second run does not depend on what the failed run
            // left selected.
            model.UiDoc.Selection.SetElementIds(lines.Select(x => x.Id).ToList());
            model.UiDoc.Selection.Picks.Enqueue(new Reference(wall));

            Assert.Equal(Result.Succeeded, model.Run(() => new FrameByLinesService().FrameByLines(model.UiDoc)));

            TotalFrame frame = TotalFrame.GetFrames(wall).Single();
            Assert.Equal(2, frame.AdditionalElementsManager.Vertical.Count);
            Assert.Single(frame.AdditionalElementsManager.Horizontal);
            // After Lines sorts them, members[0] is the nogging (X 4, direction Z 0), members[1]
            // the x 4 stud and members[2] the x 8 stud ending at (8,0,8).
            List<Line> members = FramedWallModel.Lines(frame.PlacedMemberUIDs.Select(model.Doc.GetElement));
            Assert.Equal(3, members.Count);
            Assert.True(members[0].GetEndPoint(0).IsAlmostEqualTo(new XYZ(4, 0, 4)) && members[0].GetEndPoint(1).IsAlmostEqualTo(new XYZ(8, 0, 4)));
            Assert.True(members[1].GetEndPoint(0).IsAlmostEqualTo(new XYZ(4, 0, 1)) && members[2].GetEndPoint(1).IsAlmostEqualTo(new XYZ(8, 0, 8)));
            Assert.All(frame.PlacedMemberUIDs, x => Assert.Same(model.Stud, ((FamilyInstance)model.Doc.GetElement(x)).Symbol));
        }

        /// <summary>
        /// With Stud deleted no framing type is loaded. The static log is cleared first because
        /// other tests write to it; the command is expected to place nothing and log only
        /// FramingTypeNotFoundInCurrentProject items.
        /// </summary>
        [Fact]
        public void FrameByLines_WithNoFramingTypeLoaded_PlacesNoMemberAndLogsTheMissingType()
        {
            var model = new FramedWallModel();
            Wall wall = model.Run(() => model.AddFramedWall(0));
            model.Run(() => model.Doc.Delete(model.Stud.Id));
            model.UiDoc.Selection.SetElementIds(new List<ElementId> { model.Doc.AddElement(new ModelLine { GeometryCurve = Line.CreateBound(new XYZ(4, 0, 1), new XYZ(4, 0, 7)) }).Id });
            model.UiDoc.Selection.Picks.Enqueue(new Reference(wall));
            FramingMissingTypesErrorLoger.LogItems.Clear();

            model.Run(() => new FrameByLinesService().FrameByLines(model.UiDoc));

            Assert.Empty(TotalFrame.GetFrames(wall).Single().PlacedMemberUIDs);
            Assert.NotEmpty(FramingMissingTypesErrorLoger.LogItems);
            Assert.All(FramingMissingTypesErrorLoger.LogItems, x => Assert.Equal(ReportItemType.FramingTypeNotFoundInCurrentProject, x.ItemType));
        }
    }
}
