namespace DalleTor.SplitExtentions.Enums;

/// <summary>
/// What the walls are split by: the grids (the reference planes of their category) or the
/// reference planes.
/// </summary>
public enum SplitBy {
	ExistingReferencePlanesByCategory,
	ExistingReferencePlanes
}
