/*
 * Builds a small in-memory Revit model for the split tests and reads the results back. The
 * constructor opens the document in the UI application, wraps it in the DocumentContainer the
 * splitters take, and saves the split settings from its parameters. It then adds the layered wall
 * type, the level and an activated door symbol. Walls and doors are created inside short
 * transactions by Run, and Walls, Doors, Pieces and Cuts collect what the document holds after a
 * split so tests can compare plain arrays.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;

namespace DalleTor.Tests.SmartWalls
{
    /// <summary>
    /// A document with a level at 3, a layered wall type (finish 0.1, core 0.4, finish 0.1), a
    /// door type, and walls along X standing at base offset 0.5, 10 high.
    /// </summary>
    public class SplitWallsModel
    {
        public readonly Document Doc = new Document();
        public readonly UIApplication UiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
        public readonly DocumentContainer DocH;
        public readonly Level Level;
        public readonly WallType Type;
        public readonly FamilySymbol DoorSymbol;

        public SplitWallsModel(double panelLength = 6, double gap = 0, double minimalDistance = 0.5, int numberOfSplits = 3)
        {
            UiApp.OpenDocument(Doc);
            // The container is made after OpenDocument, so it is built from a UI application that
            // already holds Doc.
            DocH = new DocumentContainer(UiApp);
            // Saving here means every model resets the stored split settings. By default these are
            // panels of 6, no gap, 0.5 from the ends and 3 splits.
            new SplitSettings { PanelLength = panelLength, Gap = gap, MinimalDistanceFromEnd = minimalDistance, NumberOfSplits = numberOfSplits }.Save();
            Type = new WallType { Name = "Layered" };
            // Layers of 0.1, 0.4 and 0.1 make a wall 0.6 wide whose core reaches 0.2 each side of
            // the centre line.
            Type.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new List<CompoundStructureLayer>
            {
                new CompoundStructureLayer(0.1, MaterialFunctionAssignment.Finish1, ElementId.InvalidElementId),
                new CompoundStructureLayer(0.4, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId),
                new CompoundStructureLayer(0.1, MaterialFunctionAssignment.Finish2, ElementId.InvalidElementId),
            }));
            Doc.AddElement(Type);
            Level = Doc.AddElement(new Level { Elevation = 3 });
            DoorSymbol = Doc.AddElement(new FamilySymbol { Name = "Door", Category = new Category(BuiltInCategory.OST_Doors, "Doors") });
            DoorSymbol.Activate();
        }

        /// <summary>
        /// Revit changes need an open transaction, so the action runs inside one that is committed
        /// at once.
        /// </summary>
        public void Run(System.Action action)
        {
            using (var tr = new Transaction(Doc, "setup"))
            {
                tr.Start();
                action();
                tr.Commit();
            }
        }

        public Wall AddWall(XYZ start, XYZ end)
        {
            Wall wall = null;
            // The wall is 10 high, at base offset 0.5, not flipped and structural; tests check
            // these values on every piece.
            Run(() => wall = Wall.Create(Doc, Line.CreateBound(start, end), Type.Id, Level.Id, 10, 0.5, false, true));
            return wall;
        }

        public Wall AddWall(double length)
        {
            // The wall lies along +X at height 3, the level's elevation, so X along it equals the
            // distance from its start.
            return AddWall(new XYZ(0, 0, 3), new XYZ(length, 0, 3));
        }

        public FamilyInstance AddDoor(Wall wall, double x, double width)
        {
            FamilyInstance door = null;
            Run(() => door = Doc.Create.NewFamilyInstance(new XYZ(x, 0, 3), DoorSymbol, wall, Level, StructuralType.NonStructural));
            // The width is added as a parameter after placing the door, so a door at 10 with width
            // 2 spans 9 to 11.
            door.AddParameter(BuiltInParameter.FAMILY_WIDTH_PARAM, StorageType.Double, width);
            return door;
        }

        public List<Wall> Walls()
        {
            return new FilteredElementCollector(Doc).OfClass(typeof(Wall)).Cast<Wall>().ToList();
        }

        public List<FamilyInstance> Doors()
        {
            // Doors are the only family instances this class creates.
            return new FilteredElementCollector(Doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
        }

        /// <summary>The pieces' stretches along X, in order.</summary>
        public List<double[]> Pieces()
        {
            // Each piece's location line is reduced to its start and end X, rounded to 6 places
            // and sorted by start; this relies on walls running along X from low to high.
            return Walls().Select(w => ((LocationCurve)w.Location).Curve)
                .Select(c => new[] { System.Math.Round(c.GetEndPoint(0).X, 6), System.Math.Round(c.GetEndPoint(1).X, 6) }).OrderBy(p => p[0]).ToList();
        }

        /// <summary>Where the pieces meet, for splits without a gap.</summary>
        public double[] Cuts()
        {
            // Cuts are the starts of every piece after the first. A 20-long wall cut at 10 gives
            // pieces [0,10] and [10,20] and cuts [10]. With a gap, each start lies half a gap past
            // its cut.
            return Pieces().Skip(1).Select(p => p[0]).ToArray();
        }
    }
}
