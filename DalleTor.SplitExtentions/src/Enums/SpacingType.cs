namespace DalleTor.SplitExtentions.Enums;

/// <summary>
/// Where a wall is split. Unknown leaves the points to the provider; Horizontally, Levels and
/// ReferenceLevels split at heights, the others along the location line.
/// </summary>
public enum SpacingType {
	Unknown,
	Half,
	AsMuchAsPossible,
	FromStart,
	FromEnd,
	FromBoth,
	WallMiddle,
	WallMiddleAtIntervals,
	OpeningEdges,
	OpeningsMiddle,
	WallMiddleAtIntervalsBetweenFeatureEdges,
	WallMiddleAtIntervalsBetweenOpeningEdgesAndOpeningsMiddle,
	ByNumberOfSplits,
	Boundary,
	Horizontally,
	Levels,
	ReferenceLevels
}
