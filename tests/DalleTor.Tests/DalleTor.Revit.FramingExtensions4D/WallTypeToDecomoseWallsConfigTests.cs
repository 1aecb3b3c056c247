/*
 * Checks how the decompose-walls configuration links each layer of a layered wall type to another
 * wall type. Links saved into the document are read back by a new configuration. A layer with no
 * link in the document falls back to the link in the user-level configuration file.
 */
using Autodesk.Revit.DB;
using DalleTor.Revit.Extentions.ExplodeWall;
using DalleTor.Revit.FramingExtensions4D.ViewModels.SmartWalls;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.DecomposeWalls
{
    /// <summary>
    /// Tests in this collection do not run in parallel with others that use the same user folder.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class WallTypeToDecomoseWallsConfigTests
    {
        public WallTypeToDecomoseWallsConfigTests()
        {
            // Deleting the user-level file starts each test with no user links.
            ApplicationData.DeleteFile(DecomposeWallsConfiguration.FileName);
        }

        [Fact]
        public void LinksSavedInTheDocument_AreFoundAgainForTheLayeredTypesOnly()
        {
            var model = new LayeredWallsModel();
            var layered = model.AddType("Layered", (0.2, MaterialFunctionAssignment.Finish1), (0.4, MaterialFunctionAssignment.Structure));
            var single = model.AddType("Single", (0.4, MaterialFunctionAssignment.Structure));
            var config = new WallTypeToDecomoseWallsConfig(model.Doc, typeof(WallType));
            // Layer 1 of the two-layer type is linked to the single-layer type, and layer 0 is
            // left unlinked.
            config.FindInConfig(layered).Layers[1].LinkedWallType = single;
            using (var tr = new Transaction(model.Doc, "cDecomposeWallsLinkConfig"))
            {
                tr.Start();
                config.Save();
                tr.Commit();
            }

            // A second configuration over the same document finds the saved link and lists both
            // types by name, but it has no entry for a type with only one layer.
            var again = new WallTypeToDecomoseWallsConfig(model.Doc, typeof(WallType));

            Assert.Null(again.FindInConfig(single));
            var match = again.FindInConfig(layered);
            Assert.Null(match.Layers[0].LinkedWallType);
            Assert.Same(single, match.Layers[1].LinkedWallType);
            Assert.Equal(new[] { "Layered", "Single" }, again.AvailableWallTypes.ConvertAll(t => t.Name));
            Assert.Same(single, WallTypeToDecomoseWallsConfig.GetLinkedWallType(layered, 1));
        }

        [Fact]
        public void LayerWithoutALinkInTheDocument_TakesTheUsersLink()
        {
            var model = new LayeredWallsModel();
            var layered = model.AddType("Layered", (0.2, MaterialFunctionAssignment.Finish1), (0.4, MaterialFunctionAssignment.Structure));
            var finish = model.AddType("Finish", (0.2, MaterialFunctionAssignment.Finish1));
            var core = model.AddType("Core", (0.4, MaterialFunctionAssignment.Structure));
            var configuration = new DecomposeWallsConfiguration();
            // The user file links both layers to Finish, and the document then links layer 1 to
            // Core. Layer 1 therefore comes from the document, and only layer 0, which is unlinked
            // there, takes the user's Finish.
            configuration.SetLink("Layered", 0, "Finish");
            configuration.SetLink("Layered", 1, "Finish");
            configuration.Save();
            var config = new WallTypeToDecomoseWallsConfig(model.Doc, typeof(WallType));
            config.FindInConfig(layered).Layers[1].LinkedWallType = core;
            using (var tr = new Transaction(model.Doc, "cDecomposeWallsLinkConfig"))
            {
                tr.Start();
                config.Save();
                tr.Commit();
            }

            Assert.Same(finish, WallTypeToDecomoseWallsConfig.GetLinkedWallType(layered, 0));
            Assert.Same(core, WallTypeToDecomoseWallsConfig.GetLinkedWallType(layered, 1));
        }
    }
}
