using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using System.Collections.Generic;
using DalleTor.Revit.Extentions.InsertElements.VirtualGrid.Grouping;
using DalleTor.Revit.Extentions.InsertElements.Grouping;

namespace DalleTor.Revit.Extentions.InsertElements.VirtualGrid
{
    /// <summary>
    /// Реализует IGroupingManager для VirtualGrid-семейств.
    /// Использует RvtGroup.GetGroupElementsVG().
    /// </summary>
    public class VirtualGridGroupingManager : IGroupingManager
    {
        /// <summary>
        /// Возвращает элементы VirtualGrid-семейств для указанной группы.
        /// </summary>
        /// <param name="space">Помещение, для которого выполняется поиск.</param>
        /// <param name="groupID">ID группы VirtualGrid-семейств.</param>
        /// <returns>Список FamilyInstance из группы.</returns>
        public List<FamilyInstance> GetGroupElementsVG(Space space, string groupID)
        {
            // Forwards both arguments unchanged, with no checks here, so a null space or an empty
            // or unknown groupID gets whatever handling RvtGroup.GetGroupElementsVG gives it,
            // including the returned list.
            return RvtGroup.GetGroupElementsVG(space, groupID);
        }
    }
}
