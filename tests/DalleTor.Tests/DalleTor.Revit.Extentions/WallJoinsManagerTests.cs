/*
 * Exercises WallJoinsManager on an L corner. Disallowing joins pulls a wall's end back from the
 * other wall's near face by a gap read from a per-type XML file, and the click commands shorten,
 * lengthen or swap ends. Each test first writes the type gaps to the user folder, then builds
 * walls through WallJoinsModel. It then calls the manager and reads back end points, join flags
 * and the base offset and height parameters. The shared user-folder collection keeps these tests
 * from running alongside others that use the same files.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DalleTor.Revit.Extentions.BID.WallJoins;
using DalleTor.Revit.Extentions.BID.WallJoins.Configuration;
using DalleTor.Tests.Utilities;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.WallJoins
{
    /// <summary>
    /// An L corner: wall A runs from (0,0) to (10,0), wall B from (10,0) up to (10,8); both are
    /// 0.5 ft thick, so B's face towards A is at x = 9.75 and its far face at x = 10.25.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class WallJoinsManagerTests
    {
        /// <summary>
        /// Four distinct values let each assert show which gap the manager picked. The structural
        /// or non-structural gap applies to ends, and the matching horizontal gap to base offset
        /// and height.
        /// </summary>
        private const double Gap = 0.1, GapNonStructural = 0.05, GapHorizontal = 0.02, GapNonStructuralHorizontal = 0.03;

        /// <summary>
        /// xUnit makes a new class instance for each test, so every test starts with an empty
        /// document.
        /// </summary>
        private readonly WallJoinsModel _model = new WallJoinsModel();

        private void SaveTypeGaps(bool allowJoins)
        {
            var types = new WallTypesXmlInformation();
            types.AddUpdateType(new WallTypeGapInformation
            {
                WallTypeName = _model.Type.Name,
                AllowJoins = allowJoins,
                GapDistance = Gap,
                GapDistanceNonStructural = GapNonStructural,
                GapDistanceHorizontal = GapHorizontal,
                GapDistanceNonStructuralHorizontal = GapNonStructuralHorizontal,
            });
            // The manager looks the gaps up in this file by wall type name, so the file must be
            // written before any manager call.
            ApplicationData.SerializeXml(types, WallJoinsManager.wallTypesXmlFileName);
        }

        /// <summary>As Core's DisAllowCustomTypeConfig: inside the command's open transaction.</summary>
        private void Disallow(params Wall[] walls)
        {
            // The disallow call expects a transaction that is already open; this helper opens it
            // and commits afterwards.
            var tr = new Transaction(_model.Doc, "commandCustomDisAllow");
            tr.Start();
            new WallJoinsManager(_model.UiApp).DisallowWallJoinsToSelectedFormTypesConfig(new List<Wall>(walls), _model.UiApp);
            tr.Commit();
        }

        [Theory]
        [InlineData(true, Gap, GapHorizontal)]
        [InlineData(false, GapNonStructural, GapNonStructuralHorizontal)]
        public void Disallow_GivesTheEndsTheTypesGapByTheStructuralFlag(bool structural, double gap, double horizontal)
        {
            SaveTypeGaps(false);
            Wall a = _model.Add(0, 0, 10, 0, structural);
            Wall b = _model.Add(10, 0, 10, 8);

            Disallow(a);

            Assert.False(WallUtils.IsWallJoinAllowedAtEnd(a, 0));
            Assert.False(WallUtils.IsWallJoinAllowedAtEnd(a, 1));
            // End 1 meets B at x = 10 and is pulled back to B's near face minus the gap. For a
            // structural wall that is 9.75 - 0.1 = 9.65. The start at x = 0 stays put even though
            // its join is disallowed too.
            Assert.Equal(9.75 - gap, WallJoinsModel.End(a, 1).X, 9);
            Assert.Equal(0, WallJoinsModel.End(a, 0).X, 9);
            // The horizontal gap raises the base by its value and takes the same amount off the
            // height, so the top stays at 10.
            Assert.Equal(horizontal, a.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble(), 9);
            Assert.Equal(10 - horizontal, a.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble(), 9);
            // B is not in the list, so its joins are untouched.
            Assert.True(WallUtils.IsWallJoinAllowedAtEnd(b, 0));
        }

        [Fact]
        public void Disallow_LeavesWallsOfATypeThatAllowsJoins()
        {
            SaveTypeGaps(true);
            Wall a = _model.Add(0, 0, 10, 0);
            _model.Add(10, 0, 10, 8);

            Disallow(a);

            Assert.True(WallUtils.IsWallJoinAllowedAtEnd(a, 1));
            // With AllowJoins true, the manager leaves the end at the corner point x = 10.
            Assert.Equal(10, WallJoinsModel.End(a, 1).X, 9);
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void Allow_AllowsTheConfiguredEndsAndClosesTheirGap(bool atStart, bool atEnd)
        {
            SaveTypeGaps(false);
            // This configuration file decides which ends the allow call re-enables.
            ApplicationData.SerializeXml(new WallJoinsConfiguration { AllowAtStart = atStart, AllowAtEnd = atEnd }, WallJoinsConfiguration.FileName);
            Wall a = _model.Add(0, 0, 10, 0);
            _model.Add(10, 0, 10, 8);
            Disallow(a);

            // This call runs with no transaction open. The final assert that the document is not
            // modifiable shows it leaves none open behind it.
            new WallJoinsManager(_model.UiApp).AllowWallJoinsToSelectedFormConfig(new List<Wall> { a }, _model.UiApp);

            Assert.Equal(atStart, WallUtils.IsWallJoinAllowedAtEnd(a, 0));
            Assert.Equal(atEnd, WallUtils.IsWallJoinAllowedAtEnd(a, 1));
            // An end that is allowed again returns to the corner at x = 10. An end that stays
            // disallowed keeps 9.75 - 0.1 = 9.65.
            Assert.Equal(atEnd ? 10 : 9.75 - Gap, WallJoinsModel.End(a, 1).X, 9);
            Assert.False(_model.Doc.IsModifiable);
        }

        [Fact]
        public void ChangeGap_SetsTheTypesNewGapAtDisallowedEndsOnly()
        {
            SaveTypeGaps(false);
            Wall a = _model.Add(0, 0, 10, 0);
            Wall b = _model.Add(10, 0, 10, 8);
            Wall c = _model.Add(0, 8, 10, 8);
            Disallow(a);

            var types = (WallTypesXmlInformation)ApplicationData.DeserializeXml(typeof(WallTypesXmlInformation), WallJoinsManager.wallTypesXmlFileName);
            types.WallTypes[0].GapDistance = 0.2;
            ApplicationData.SerializeXml(types, WallJoinsManager.wallTypesXmlFileName);

            // A second call must give the same result as the first, because the new end is
            // measured from B's face and not from the current end.
            new WallJoinsManager(_model.UiApp).ChangeGapDistanceFromTYPEConfig(new List<Wall> { a, c });
            new WallJoinsManager(_model.UiApp).ChangeGapDistanceFromTYPEConfig(new List<Wall> { a, c });

            // A's disallowed end moves to 9.75 - 0.2 = 9.55. C's ends still allow joins, so its
            // end stays at 10, yet its base offset still takes the type's horizontal gap.
            Assert.Equal(9.75 - 0.2, WallJoinsModel.End(a, 1).X, 9);
            Assert.Equal(10, WallJoinsModel.End(c, 1).X, 9);
            Assert.Equal(GapHorizontal, c.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble(), 9);
        }

        [Theory]
        [InlineData(true, 9.75 - Gap)]
        [InlineData(false, 10.25)]
        public void ClickedEnd_IsShortenedByTheGapOrLengthenedToTheFarFace(bool shorten, double expectedX)
        {
            SaveTypeGaps(false);
            Wall a = _model.Add(0, 0, 10, 0);
            _model.Add(10, 0, 10, 8);
            // The click at x = 9 is nearer end 1 (x = 10) than the start, so end 1 is the end that
            // gets changed.
            _model.UiApp.ActiveUIDocument.Selection.Picks.Enqueue(WallJoinsModel.ClickAt(a, 9, 0));

            var manager = new WallJoinsManager(_model.UiApp);
            if (shorten)
                manager.ClickJoinsShorten(null, _model.UiApp);
            else
                manager.ClickJoinsLenthen(null, _model.UiApp);

            Assert.Equal(expectedX, WallJoinsModel.End(a, 1).X, 9);
            // Only the clicked end moves and loses its join; the start keeps both its point and
            // its join.
            Assert.Equal(0, WallJoinsModel.End(a, 0).X, 9);
            Assert.False(WallUtils.IsWallJoinAllowedAtEnd(a, 1));
            Assert.True(WallUtils.IsWallJoinAllowedAtEnd(a, 0));
        }

        [Fact]
        public void Reverse_SwapsTheWallThatRunsThroughTheCorner()
        {
            SaveTypeGaps(false);
            Wall a = _model.Add(0, 0, 10, 0);
            Wall b = _model.Add(10, 0, 10, 8);
            var picks = _model.UiApp.ActiveUIDocument.Selection.Picks;
            var manager = new WallJoinsManager(_model.UiApp);

            picks.Enqueue(WallJoinsModel.ClickAt(a, 9.5, 0));
            manager.ClickJoinsReverse(null, _model.UiApp);

            // The first reverse lets A run through the corner to B's far face at 10.25. B's start
            // is pulled back to A's face at 0.25 plus the gap, giving 0.35.
            Assert.Equal(10.25, WallJoinsModel.End(a, 1).X, 9);
            Assert.Equal(0.25 + Gap, WallJoinsModel.End(b, 0).Y, 9);

            picks.Enqueue(WallJoinsModel.ClickAt(a, 9.5, 0));
            manager.ClickJoinsReverse(null, _model.UiApp);

            // A second reverse swaps back. A returns to 9.65, and B now runs through to A's far
            // face at -0.25, while its other end stays at 8.
            Assert.Equal(9.75 - Gap, WallJoinsModel.End(a, 1).X, 9);
            Assert.Equal(-0.25, WallJoinsModel.End(b, 0).Y, 9);
            Assert.Equal(8, WallJoinsModel.End(b, 1).Y, 9);
        }
    }
}
