
namespace DalleTor.Revit.SmartWalls.Classes.DTO
{
}
