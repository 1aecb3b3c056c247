/*
 * Enum of three insert splitting options, with Arround as zero.
 */
namespace DalleTor.Revit.SmartWalls.Classes.Enums
{
	public enum InsertSplittingType
	{
		Arround,
		Throught,
		DoNotSplit
	}
}
