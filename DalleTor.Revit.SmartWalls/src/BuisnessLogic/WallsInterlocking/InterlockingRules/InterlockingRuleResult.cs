using Autodesk.Revit.UI;
using DalleTor.Revit.SmartWalls.Classes.DTO;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules
{
    /// <summary>
    /// How a rule ended, and the walls it rebuilt.
    /// </summary>
    public class InterlockingRuleResult
    {
        public Result Result { get; set; }
        public WallToWallInterlockResponse Response { get; set; }
    }
}
