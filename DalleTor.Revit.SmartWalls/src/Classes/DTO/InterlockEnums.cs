/*
 * Two interlocking enums: tooth position, Bottom or Top, and interlock type, Calculated, Equal or
 * Default.
 */
using Autodesk.Revit.DB;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules;

namespace DalleTor.Revit.SmartWalls.Classes.DTO
{
	public enum InterlockToothPosition
	{
		Bottom,
		Top
	}

	public enum InterlockType
	{
		Calculated,
		Equal,
		Default
	}
}
