using DalleTor.Revit.SmartWalls.Classes.DTO;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules
{
    /// <summary>
    /// What a rule is asked to do: the wall ends, and how their interlock changes.
    /// </summary>
    public class InterlockingRuleArgs
    {
        public WallToWallInterlockRequest Request { get; set; }
        public InterlockUpdateType UpdateType { get; set; }
    }
}
