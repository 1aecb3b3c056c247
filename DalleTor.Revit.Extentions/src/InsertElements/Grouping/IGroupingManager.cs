using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace DalleTor.Revit.Extentions.InsertElements.Grouping
{
    public interface IGroupingManager
    {
        /// <summary>
        /// The family instances of the group with this id in the space.
        /// </summary>
        List<FamilyInstance> GetGroupElementsVG(Space space, string groupID);
    }
}
