/*
 * Checks that GetGroupElementsVG returns only the family instances that are both in the given
 * space and in the group whose id is passed as text.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DalleTor.Revit.Extentions.InsertElements.VirtualGrid;
using Xunit;

namespace DalleTor.Tests.RevitExtentions
{
    public class VirtualGridGroupingManagerTests
    {
        [Fact]
        public void GetGroupElementsVG_GivesTheGroupsInstancesInTheSpace()
        {
            var doc = new Document();
            var space = doc.AddElement(new Space());
            var group = new ElementId(7);
            // Only this instance meets both conditions. The next one shares the group but lies in
            // another space, and the last lies in the space but has no group.
            var inGroupAndSpace = doc.AddElement(new FamilyInstance { Space = space, GroupId = group });
            doc.AddElement(new FamilyInstance { Space = doc.AddElement(new Space()), GroupId = group });
            doc.AddElement(new FamilyInstance { Space = space });

            // The group is given as the text "7", which has to match ElementId 7.
            var found = new VirtualGridGroupingManager().GetGroupElementsVG(space, "7");

            Assert.Same(inGroupAndSpace, Assert.Single(found));
        }
    }
}
