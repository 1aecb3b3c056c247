using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsIterlocking;
using DalleTor.Revit.SmartWalls.Classes.MySplit;

namespace DalleTor.Revit.SmartWalls.Classes.DTO
{
}
