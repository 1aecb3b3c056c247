/*
 * Enum for extra wall split information; Undefiend is the zero default.
 */
namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
	public enum WallSplitInfoAdditionalType
	{
		Undefiend,
		IntersectingOpeningForReinsertVertical,
		IntersectingOpeningForReinsertHorizontal

	}
}
