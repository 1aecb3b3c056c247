/*
 * Checks that the gravity point manager places one family instance at each selected wall's centre
 * of mass, or a single instance at the volume-weighted centre of all the walls. It places anything
 * only when the library folder holds a "Gravity Point.rfa" file. Every test gets the same two
 * walls from the constructor, writes the family file if it needs one, and sets or leaves the
 * selection. It then runs Insert, which calls the manager in the command's order inside one
 * transaction. Points reads the placed instances back sorted by Y. Dispose removes the library
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.Extentions.GravityPoint;
using Xunit;

namespace DalleTor.Tests.GravityPoints
{
    /// <summary>
    /// Two walls on a level at 2: 10 long, 4 high, 0.5 wide along y = 0 and 30 long, 2 high,
    /// 0.5 wide along y = 6; a library folder with the gravity point family, or without it.
    /// </summary>
    public class GravityPointManagerTests : IDisposable
    {
        private readonly Document _doc = new Document();
        private readonly UIApplication _uiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
        /// <summary>
        /// A new GUID for each class instance gives every test its own library folder, so a family
        /// file written by one test is never seen by another.
        /// </summary>
        private readonly string _library = Path.Combine(Path.GetTempPath(), "DalleTor.Tests.Gravity." + Guid.NewGuid().ToString("N"));
        private readonly Wall _short;
        private readonly Wall _long;

        public GravityPointManagerTests()
        {
            // Opening the document in the UI application is what gives SelectBothWalls and the
            // pick test an ActiveUIDocument to work on.
            _uiApp.OpenDocument(_doc);
            Directory.CreateDirectory(_library);
            var type = new WallType { Name = "Wall" };
            // A single 0.5 layer makes every wall 0.5 wide, which sets the volumes the one-point
            // test weighs: 10·4·0.5 = 20 and 30·2·0.5 = 30.
            type.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new[] { new CompoundStructureLayer(0.5, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) }));
            _doc.AddElement(type);
            using (var tr = new Transaction(_doc, "setup"))
            {
                tr.Start();
                // The level is at elevation 2, so a wall's centre height is 2 plus half its
                // height: 4 for the short wall (height 4) and 3 for the long one (height 2).
                var level = Level.Create(_doc, 2);
                _short = Wall.Create(_doc, Line.CreateBound(new XYZ(0, 0, 2), new XYZ(10, 0, 2)), type.Id, level.Id, 4, 0, false, false);
                _long = Wall.Create(_doc, Line.CreateBound(new XYZ(0, 6, 2), new XYZ(30, 6, 2)), type.Id, level.Id, 2, 0, false, false);
                tr.Commit();
            }
        }

        public void Dispose()
        {
            // The recursive delete also removes any .rfa file the test wrote.
            Directory.Delete(_library, true);
        }

        /// <summary>As Core's gravity point commands, in their open transaction.</summary>
        private Result Insert(bool oneGravityPoint)
        {
            // The transaction is committed even when the result stays Cancelled, so a test that
            // places nothing leaves no transaction open.
            using (var tr = new Transaction(_doc, "cInsertGravityPoints"))
            {
                tr.Start();
                var mgr = new GravityPointManager(_uiApp, "Gravity points", oneGravityPoint, _library);
                mgr.AllowedCategories = new List<long>() { (long)BuiltInCategory.OST_Walls };
                mgr.AllowedSelectionCategories = new BuiltInCategory[] { BuiltInCategory.OST_Walls };
                // Cancelled stands unless both checks pass. The family lookup comes first and &&
                // short-circuits, so with no family file the selection is never read and the user
                // is never prompted.
                var result = Result.Cancelled;
                if (mgr.CheckIfAnyGenericFamilyIsAvailableForInsertionAsGravityPoint() && mgr.RetrieveOrPromptToGetSelectedElements())
                {
                    // Document information is gathered only once a selection exists, right before
                    // insertion.
                    mgr.FillAllDocumentsInformation();
                    result = mgr.InsertGravityPointsByMass();
                }
                tr.Commit();
                return result;
            }
        }

        private List<XYZ> Points()
        {
            // Only instances with a point location are counted. Sorting by Y puts the short wall's
            // point (y = 0) before the long wall's (y = 6).
            return new FilteredElementCollector(_doc).OfClass(typeof(FamilyInstance))
                .Where(i => i.Location is LocationPoint).Select(i => ((LocationPoint)i.Location).Point).OrderBy(p => p.Y).ToList();
        }

        private void SelectBothWalls()
        {
            _uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { _short.Id, _long.Id });
        }

        [Fact]
        public void EachSelectedWall_GetsAGravityPointOfTheLibraryFamilyAtItsCentreOfMass()
        {
            // An empty file is enough, because only a file of this name has to be found. The
            // loaded family takes its name without the extension, as the last assert checks.
            File.WriteAllText(Path.Combine(_library, "Gravity Point.rfa"), "");
            SelectBothWalls();

            Assert.Equal(Result.Succeeded, Insert(false));

            var points = Points();
            Assert.Equal(2, points.Count);
            // Short wall: the midpoint of (0,0)–(10,0) is (5,0), at height 2 + 4/2 = 4. Long wall:
            // the midpoint is (15,6), at height 2 + 2/2 = 3.
            Assert.True(new XYZ(5, 0, 4).IsAlmostEqualTo(points[0]));
            Assert.True(new XYZ(15, 6, 3).IsAlmostEqualTo(points[1]));
            var instance = new FilteredElementCollector(_doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().First();
            Assert.Equal("Gravity Point", instance.Symbol.Family.Name);
        }

        /// <summary>
        /// The walls weigh 20 and 30 (by volume): the common centre lies 3/5 of the way to the
        /// long wall's centre.
        /// </summary>
        [Fact]
        public void OnePointMode_PlacesOnePointAtTheCentreOfMassOfAllTheWalls()
        {
            File.WriteAllText(Path.Combine(_library, "Gravity Point.rfa"), "");
            SelectBothWalls();

            Assert.Equal(Result.Succeeded, Insert(true));

            var point = Assert.Single(Points());
            // With weights 20 and 30 (sum 50): x = (20·5 + 30·15)/50 = 11, y = (30·6)/50 = 3.6, z
            // = (20·4 + 30·3)/50 = 3.4.
            Assert.True(new XYZ(11, 3.6, 3.4).IsAlmostEqualTo(point));
        }

        [Fact]
        public void NoGravityPointFamilyInTheLibrary_PlacesNothing()
        {
            SelectBothWalls();

            // Without the family file the first check fails, so nothing is inserted and no family
            // is loaded into the document.
            Assert.Equal(Result.Cancelled, Insert(false));

            Assert.Empty(Points());
            Assert.Empty(new FilteredElementCollector(_doc).OfClass(typeof(Family)));
        }

        /// <summary>
        /// Only walls are taken from the selection; without one the user picks (a door is refused
        /// by the pick filter), and Esc places nothing.
        /// </summary>
        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void WithoutSelectedWalls_TheUserPicksThem(bool pickWall, int expectedPoints)
        {
            File.WriteAllText(Path.Combine(_library, "Gravity Point.rfa"), "");
            Element door;
            using (var tr = new Transaction(_doc, "door"))
            {
                tr.Start();
                // The door is hosted on the long wall and is the only selected element. The
                // walls-only selection filter leaves nothing, which forces the pick prompt.
                door = _doc.AddElement(new FamilyInstance { Category = new Category(BuiltInCategory.OST_Doors, "Doors"), Host = _long });
                tr.Commit();
            }
            var selection = _uiApp.ActiveUIDocument.Selection;
            selection.SetElementIds(new List<ElementId> { door.Id });
            if (pickWall)
                selection.Picks.Enqueue(new List<Reference> { new Reference(door), new Reference(_short) });

            Assert.Equal(expectedPoints == 0 ? Result.Cancelled : Result.Succeeded, Insert(false));

            // Together, the two counts show that the single point is the short wall's (5, 0, 4)
            // and that the door got none.
            Assert.Equal(expectedPoints, Points().Count(p => p.IsAlmostEqualTo(new XYZ(5, 0, 4))));
            Assert.Equal(expectedPoints, Points().Count);
        }
    }
}
