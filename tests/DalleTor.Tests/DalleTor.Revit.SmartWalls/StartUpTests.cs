/*
 * Runs the Smart Walls add-in's start-up and commands against the test Revit API. OnStartup is
 * expected either to succeed and build one tab with one panel holding one pulldown in a fixed
 * order, or to fail and add no tab when the package file beside the assembly is missing. The
 * dockable launcher's menu groups are counted and named. Each listed ribbon command is run on a
 * one-wall document and must fail while leaving that document as it was.
 */
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.SmartWalls.Applications;
using DalleTor.Revit.SmartWalls.Commands;
using Xunit;

namespace DalleTor.Tests.SmartWallsStart
{
    /// <summary>
    /// The add-in as Revit starts it: OnStartup and its ribbon, the dock menu, a ribbon command.
    /// One class, so the test that hides the package file runs alone.
    /// </summary>
    public class StartUpTests
    {
        [Fact]
        public void OnStartup_BuildsTheSmartWallsPullDownInMenuOrder()
        {
            var application = new UIControlledApplication();

            Assert.Equal(Result.Succeeded, new StartUp().OnStartup(application));

            RibbonPanel panel = Assert.Single(application.GetRibbonPanels(Assert.Single(application.RibbonTabs)));
            var pulldown = (PulldownButton)Assert.Single(panel.GetItems());
            // Layout holds null for separators, which show as "-", and other items show as the
            // last segment of their class name.
            string[] layout = pulldown.Layout.Select(b => b == null ? "-" : b.ClassName.Split('.').Last()).ToArray();
            Assert.Equal(new[]
            {
                "cModifyElements", "-", "cDecomposeWallsConfiguration", "cDecomposeWallsLinkConfig", "cDecomposeWalls", "-",
                "cGapByType", "cConfiguration", "cCustomDisAllow", "cCustomAllow", "-", "cChangeGap", "-", "cOnClick", "cOnClickLengthen", "cOnClickReverse", "cJoinWalls", "-",
                "cShowModelessMenu", "cInterlockSplitMenu", "-", "cInsertGravityPoints", "cInsertOneGravityPoint", "-",
                "cEHelp", "cAbout"
            }, layout);
            Assert.Equal("Modify Walls", pulldown.Layout[0].ItemText);
            Assert.False(string.IsNullOrEmpty(pulldown.Layout[0].ToolTip));
            Assert.True(panel.Visible);
        }

        [Fact]
        public void OnStartup_FailsAndBuildsNoRibbonWithoutThePackageFile()
        {
            // The package file is looked up next to the add-in assembly. Moving it back in finally
            // restores it even when an assertion fails, so later runs still find it.
            string packageFile = Path.Combine(Path.GetDirectoryName(typeof(StartUp).Assembly.Location), "DalleTor.Revit.SmartWalls.package.xml");
            File.Move(packageFile, packageFile + ".away");
            try
            {
                var application = new UIControlledApplication();

                Assert.Equal(Result.Failed, new StartUp().OnStartup(application));
                Assert.Empty(application.RibbonTabs);
            }
            finally
            {
                File.Move(packageFile + ".away", packageFile);
            }
        }

        [Fact]
        public void DockMenu_GroupsTheCommandsAsTheRibbonDoes()
        {
            var menu = new DocableAppLauncher().CreateDocableAplicationMenus(new UIApplication(new Application()));

            // There are four groups of 4, 9, 2 and 2 items. Only the later three titles are
            // checked; the first group is checked only for holding cDecomposeWalls.
            Assert.Equal(new[] { 4, 9, 2, 2 }, menu.MenuGroups.Select(g => g.MenuItems.Count));
            Assert.Equal(new[] { "Wall Gaps", "Split", "Gravity Points" }, menu.MenuGroups.Skip(1).Select(g => g.Definition.Text));
            Assert.Contains(menu.MenuGroups[0].MenuItems, i => i.ClassName == typeof(cDecomposeWalls).FullName);
        }

        [Theory]
        [InlineData(typeof(cDecomposeWalls))]
        [InlineData(typeof(cOnClickLengthen))]
        [InlineData(typeof(cOnClickReverse))]
        [InlineData(typeof(cJoinWalls))]
        public void RibbonCommand_StopsAtTheLicenceAndLeavesTheDocumentUnchanged(System.Type command)
        {
            var document = new Document();
            var type = document.AddElement(new WallType { Name = "Basic 200", Width = 0.656 });
            var level = document.AddElement(new Level());
            Wall wall;
            using (var transaction = new Transaction(document, "setup"))
            {
                transaction.Start();
                wall = Wall.Create(document, Line.CreateBound(XYZ.Zero, new XYZ(20, 0, 0)), type.Id, level.Id, 10, 0, false, false);
                transaction.Commit();
            }
            var uiApplication = new UIApplication(new Application());
            uiApplication.OpenDocument(document).Selection.SetElementIds(new[] { wall.Id });
            string message = "";

            // Each command is created by reflection and run with the wall selected.
            Result result = ((IExternalCommand)System.Activator.CreateInstance(command)).Execute(new ExternalCommandData { Application = uiApplication }, ref message, new ElementSet());

            Assert.Equal(Result.Failed, result);
            // The type, the level and the wall are the document's 3 elements. So nothing was added
            // or removed, and the same wall kept its length of 20.
            Assert.Equal(3, new FilteredElementCollector(document).GetElementCount());
            Assert.Same(wall, document.GetElement(wall.Id));
            Assert.Equal(20, ((LocationCurve)wall.Location).Curve.Length, 9);
        }
    }
}
