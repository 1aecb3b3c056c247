/*
 * Checks that JoinManager moves the near ends of two walls to the point where their lines cross
 * and allows their joins there. Parallel walls make it fail without moving them.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.BuisnessLogic.JoinWalls;
using Xunit;

namespace DalleTor.Tests.WallJoins
{
    public class JoinManagerTests
    {
        [Fact]
        public void Join_TrimsAndExtendsTheNearEndsToTheCornerAndAllowsTheirJoins()
        {
            var model = new WallJoinsModel();
            // Wall a runs along y = 0 to x = 8, and b runs along x = 10 from y = 2, so their lines
            // meet at (10,0). Wall a is extended by 2 and b's start is moved down by 2, while b's
            // far end stays at (10,8).
            Wall a = model.Add(0, 0, 8, 0);
            Wall b = model.Add(10, 2, 10, 8);
            using (var tr = new Transaction(model.Doc, "x"))
            {
                tr.Start();
                // Because the join at a's end 1 is disallowed beforehand, the later assert shows
                // that Join allows it again.
                WallUtils.DisallowWallJoinAtEnd(a, 1);
                tr.Commit();
            }

            Result result = new JoinManager(new DocumentContainer(model.UiApp)).Join(new List<Wall> { a, b });

            Assert.Equal(Result.Succeeded, result);
            Assert.True(WallJoinsModel.End(a, 1).IsAlmostEqualTo(new XYZ(10, 0, 0)));
            Assert.True(WallJoinsModel.End(b, 0).IsAlmostEqualTo(new XYZ(10, 0, 0)));
            Assert.True(WallJoinsModel.End(b, 1).IsAlmostEqualTo(new XYZ(10, 8, 0)));
            Assert.True(WallUtils.IsWallJoinAllowedAtEnd(a, 1));
            // A document that is not modifiable shows that Join left no transaction open.
            Assert.False(model.Doc.IsModifiable);
        }

        [Fact]
        public void Join_FailsForParallelWallsAndLeavesThem()
        {
            var model = new WallJoinsModel();
            Wall a = model.Add(0, 0, 8, 0);
            Wall b = model.Add(0, 3, 8, 3);

            Result result = new JoinManager(new DocumentContainer(model.UiApp)).Join(new List<Wall> { a, b });

            Assert.Equal(Result.Failed, result);
            // The end is compared to 9 decimal places and is still at x = 8.
            Assert.Equal(8, WallJoinsModel.End(a, 1).X, 9);
        }
    }
}
