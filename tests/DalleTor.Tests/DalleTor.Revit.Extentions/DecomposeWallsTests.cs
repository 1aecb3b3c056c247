using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DalleTor.Revit.Extentions.ExplodeWall;
using DalleTor.Revit.FramingExtensions4D.ViewModels.SmartWalls;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.DecomposeWalls
{
    /// <summary>
    /// A document with layered wall types, one single-layer type per layer to link to, a level
    /// at 3 and a door type.
    /// </summary>
    public class LayeredWallsModel
    {
        public readonly Document Doc = new Document();
        /// <summary>
        /// Doc is opened in UiApp in the constructor, so the command and the configuration form
        /// reach this document through it.
        /// </summary>
        public readonly UIApplication UiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
        public readonly Level Level;
        public readonly FamilySymbol DoorSymbol;

        public LayeredWallsModel()
        {
            UiApp.OpenDocument(Doc);
            // The level and the door symbol are made in one committed transaction; the symbol is
            // activated before the commit so that the door instances placed later can use it.
            using (var tr = new Transaction(Doc, "setup"))
            {
                tr.Start();
                // Elevation 3: every wall line lies at z = 3 on this level, and
                // OffsetTowardsExterior measures from (0,0,3).
                Level = Level.Create(Doc, 3);
                DoorSymbol = Doc.AddElement(new FamilySymbol { Name = "Door", Category = new Category(BuiltInCategory.OST_Doors, "Doors") });
                DoorSymbol.Activate();
                tr.Commit();
            }
        }

        /// <summary>
        /// Builds a compound structure with the layers in the order passed, their widths and
        /// functions as given and no material; the tests list the exterior layer first.
        /// </summary>
        public WallType AddType(string name, params (double Width, MaterialFunctionAssignment Function)[] layers)
        {
            var type = new WallType { Name = name };
            type.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(layers.Select(l => new CompoundStructureLayer(l.Width, l.Function, ElementId.InvalidElementId)).ToList()));
            return Doc.AddElement(type);
        }

        /// <summary>A wall from (0,0) to (20,0), 10 high at base offset 0.5, with a door at x = 5.</summary>
        public Wall AddWallWithDoor(WallType type, int? locationLine = null)
        {
            using (var tr = new Transaction(Doc, "wall"))
            {
                tr.Start();
                // Arguments after the level: height 10, base offset 0.5, not flipped, structural.
                var wall = Wall.Create(Doc, Line.CreateBound(new XYZ(0, 0, 3), new XYZ(20, 0, 3)), type.Id, Level.Id, 10, 0.5, false, true);
                // Without locationLine the wall gets no WALL_KEY_REF_PARAM at all; the theory
                // expects that to place the layers the same as value 0.
                if (locationLine.HasValue)
                    wall.AddParameter(BuiltInParameter.WALL_KEY_REF_PARAM, StorageType.Integer, locationLine.Value);
                // The door is hosted by this wall at x = 5 on the wall's line.
                Doc.Create.NewFamilyInstance(new XYZ(5, 0, 3), DoorSymbol, wall, Level, StructuralType.NonStructural);
                tr.Commit();
                return wall;
            }
        }

        /// <summary>As Core's decompose command: in its open transaction.</summary>
        public void Decompose(params Element[] walls)
        {
            using (var tr = new Transaction(Doc, "commandDecomoseWalls"))
            {
                tr.Start();
                // ExplodeTransaction runs inside this started transaction, and its changes are
                // kept only by the commit that follows.
                new CommandRunner(UiApp).ExplodeTransaction(walls.ToList());
                tr.Commit();
            }
        }

        public List<Wall> Walls()
        {
            // Walls are gathered anew on each call, so a decomposed wall no longer appears and the
            // new layer walls do.
            return new FilteredElementCollector(Doc).OfClass(typeof(Wall)).Cast<Wall>().ToList();
        }

        public List<FamilyInstance> Doors()
        {
            // Only instances of DoorSymbol count, not other family instances such as the layer
            // walls' inserts.
            return new FilteredElementCollector(Doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(d => d.Symbol == DoorSymbol).ToList();
        }

        /// <summary>How far a wall's location line lies from the original's, towards its exterior.</summary>
        public static double OffsetTowardsExterior(Wall wall, XYZ orientation)
        {
            // Projects the shift of the wall's start point from (0,0,3) onto the orientation; a
            // positive result lies toward the exterior, a negative one toward the interior.
            return (((LocationCurve)wall.Location).Curve.GetEndPoint(0) - new XYZ(0, 0, 3)).DotProduct(orientation);
        }
    }

    /// <summary>
    /// Shares UserFolderCollection, so these tests do not run in parallel with other tests in that
    /// collection.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class DecomposeWallsTests
    {
        private const MaterialFunctionAssignment Finish = MaterialFunctionAssignment.Finish1;
        private const MaterialFunctionAssignment Core = MaterialFunctionAssignment.Structure;

        public DecomposeWallsTests()
        {
            // Each test starts without a saved link file, so links saved by an earlier test cannot
            // decide which layers are split.
            ApplicationData.DeleteFile(DecomposeWallsConfiguration.FileName);
        }

        [Fact]
        public void TwoLayerWall_WithCoresLinks_BecomesAWallALayerWithTheDoorInTheCore()
        {
            var model = new LayeredWallsModel();
            var layered = model.AddType("Layered", (0.2, Finish), (0.4, Core));
            var finish = model.AddType("Finish", (0.2, Finish));
            var core = model.AddType("Core", (0.4, Core));
            var wall = model.AddWallWithDoor(layered);
            XYZ orientation = wall.Orientation;

            // As Core's start-up and its link configuration do.
            var saved = CommandRunner.GetLinkedWallType;
            CommandRunner.GetLinkedWallType = WallTypeToDecomoseWallsConfig.GetLinkedWallType;
            // The finally block puts the saved hook back even if decomposing throws, so later
            // tests get CommandRunner's look-up as it was.
            try
            {
                var config = new WallTypeToDecomoseWallsConfig(model.Doc, typeof(WallType));
                // The entry for the layered type lists its layers in the type's order, so index 0
                // is the finish layer and index 1 the core layer.
                var match = config.FindInConfig(layered);
                match.Layers[0].LinkedWallType = finish;
                match.Layers[1].LinkedWallType = core;
                // The configuration is saved inside its own committed transaction, as under the
                // link configuration command.
                using (var tr = new Transaction(model.Doc, "cDecomposeWallsLinkConfig"))
                {
                    tr.Start();
                    config.Save();
                    tr.Commit();
                }

                model.Decompose(wall);
            }
            finally
            {
                CommandRunner.GetLinkedWallType = saved;
            }

            // Decomposing deletes the layered wall, so its object is no longer valid.
            Assert.False(wall.IsValidObject);
            var walls = model.Walls();
            Assert.Equal(new[] { "Core", "Finish" }, walls.Select(w => w.WallType.Name).OrderBy(n => n));
            var finishWall = walls.Single(w => w.WallType == finish);
            var coreWall = walls.Single(w => w.WallType == core);
            // Layers 0.2 then 0.4 give a total width of 0.6, with the location line at the centre,
            // 0.3 from the exterior face. The finish layer's middle lies at 0.1 from that face, so
            // 0.3 − 0.1 = 0.2 toward the exterior. The core's middle lies at 0.4, so 0.3 − 0.4 =
            // −0.1.
            Assert.Equal(0.2, LayeredWallsModel.OffsetTowardsExterior(finishWall, orientation), 9);
            Assert.Equal(-0.1, LayeredWallsModel.OffsetTowardsExterior(coreWall, orientation), 9);
            // Each layer wall keeps the original's level, height 10, base offset 0.5 and length
            // 20.
            Assert.All(walls, w =>
            {
                Assert.Equal(model.Level.Id, w.LevelId);
                Assert.Equal(10, w.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble());
                Assert.Equal(0.5, w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble());
                Assert.Equal(20, ((LocationCurve)w.Location).Curve.Length, 9);
            });

            // The door moves to the core wall and shifts with it, 0.1 toward the interior from
            // (5,0,3).
            var door = Assert.Single(model.Doors());
            Assert.Same(coreWall, door.Host);
            Assert.True(new XYZ(5, 0, 3).Add(orientation * -0.1).IsAlmostEqualTo(((LocationPoint)door.Location).Point));
        }

        /// <summary>
        /// Layers 0.1 / 0.5 (core) / 0.05 from the exterior: the layers' middles lie at 0.05, 0.35
        /// and 0.625 from the exterior face, the location line where its parameter puts it.
        /// </summary>
        [Theory]
        [InlineData(null, 0.275, -0.025, -0.3)]
        [InlineData(0, 0.275, -0.025, -0.3)]
        [InlineData(1, 0.3, 0, -0.275)]
        [InlineData(2, -0.05, -0.35, -0.625)]
        [InlineData(3, 0.6, 0.3, 0.025)]
        [InlineData(4, 0.05, -0.25, -0.525)]
        [InlineData(5, 0.55, 0.25, -0.025)]
        public void ThreeLayerWall_WithTheUsersLinks_LayerWallsStandAtTheirLayersPlaceFromTheLocationLine(int? locationLine, double exterior, double core, double interior)
        {
            // Each expected value is the location line's distance from the exterior face minus the
            // layer's middle. The line lies at 0.325 for null and 0, at 0.35 for 1, at 0 for 2, at
            // 0.65 for 3, at 0.1 for 4 and at 0.6 for 5. For example, value 4 gives 0.1 − 0.05 =
            // 0.05, 0.1 − 0.35 = −0.25 and 0.1 − 0.625 = −0.525.
            var model = new LayeredWallsModel();
            // The interior layer is Finish2 while its linked type "Int" holds one Finish1 layer,
            // and the test still expects that layer to get its own wall.
            var layered = model.AddType("Three", (0.1, Finish), (0.5, Core), (0.05, MaterialFunctionAssignment.Finish2));
            var types = new[] { model.AddType("Ext", (0.1, Finish)), model.AddType("Str", (0.5, Core)), model.AddType("Int", (0.05, Finish)) };
            var configuration = new DecomposeWallsConfiguration();
            for (int i = 0; i < 3; i++)
                configuration.SetLink("Three", i, types[i].Name);
            // The links are written to the user-folder file that the constructor cleared;
            // CommandRunner's hook is left as it is, and decomposing is expected to pick these
            // links up.
            configuration.Save();
            var wall = model.AddWallWithDoor(layered, locationLine);
            XYZ orientation = wall.Orientation;

            model.Decompose(wall);

            var walls = model.Walls();
            // All three layers are linked, so the original wall is replaced by exactly three
            // walls.
            Assert.Equal(3, walls.Count);
            var expected = new[] { exterior, core, interior };
            for (int i = 0; i < 3; i++)
                Assert.Equal(expected[i], LayeredWallsModel.OffsetTowardsExterior(walls.Single(w => w.WallType == types[i]), orientation), 9);
            // The door ends up on the wall made from the core layer.
            Assert.Same(walls.Single(w => w.WallType == types[1]), Assert.Single(model.Doors()).Host);
        }

        [Fact]
        public void WallWithALayerNotLinked_StaysAsItWasWithItsDoor()
        {
            var model = new LayeredWallsModel();
            var layered = model.AddType("Layered", (0.2, Finish), (0.4, Core));
            model.AddType("Core", (0.4, Core));
            var configuration = new DecomposeWallsConfiguration();
            // Only layer 1 is linked and layer 0 is not.
            configuration.SetLink("Layered", 1, "Core");
            configuration.Save();
            var wall = model.AddWallWithDoor(layered);

            // With one layer unlinked, nothing is split: the same wall object stays and still
            // hosts the door.
            model.Decompose(wall);

            Assert.Same(wall, Assert.Single(model.Walls()));
            Assert.Same(wall, Assert.Single(model.Doors()).Host);
        }

        /// <summary>
        /// The user picks the second layer, chooses a wall type and closes the form with OK or
        /// Cancel; only OK keeps the link.
        /// </summary>
        [Theory]
        [InlineData("buttonOk", "Core")]
        [InlineData("buttonCancel", null)]
        public void ConfigurationForm_LinksTheLayerChosenOnOk(string button, string expected)
        {
            var model = new LayeredWallsModel();
            var layered = model.AddType("Layered", (0.2, Finish), (0.4, Core));
            model.AddType("Core", (0.4, Core));

            // ShowConfigurationForm does not return while the form is open, so a WinForms timer
            // ticking on this thread waits for the form and then works its controls.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<DecomposeWallsConfigurationForm>().FirstOrDefault();
                // Ticks before the form is open do nothing; the timer stops on the first tick that
                // finds the form, so the clicks happen only once.
                if (form == null)
                    return;
                timer.Stop();
                ((ListBox)form.Controls.Find("listLayers", true)[0]).SelectedIndex = 1;
                ((ComboBox)form.Controls.Find("comboWallTypes", true)[0]).SelectedItem = "Core";
                ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            };
            timer.Start();

            // This returns once the clicked button has closed the form.
            DecomposeWallsConfiguration.ShowConfigurationForm(model.UiApp, "commandDecomposeWallsConfiguration", 600);
            timer.Dispose();

            // OK stores the link from layer 1 to Core, while Cancel stores nothing; layer 0 is
            // never linked either way.
            Assert.Equal(expected, DecomposeWallsConfiguration.GetLinkedWallType(layered, 1)?.Name);
            Assert.Null(DecomposeWallsConfiguration.GetLinkedWallType(layered, 0));
        }
    }
}
