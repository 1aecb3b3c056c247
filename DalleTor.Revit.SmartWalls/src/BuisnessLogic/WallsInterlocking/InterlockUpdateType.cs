/*
 * A plain enum of four interlock update kinds. Values start at zero in declared order, so New is 0
 * and ChangePosition is 3.
 */
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Revit.SmartWalls.Classes.Profile.Interfaces;
using Autodesk.Revit.DB;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking
{
    public enum InterlockUpdateType
    {
        New, Update, Modify, ChangePosition
    }
}
