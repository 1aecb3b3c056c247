namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
    /// <summary>
    /// Why a wall was or was not split.
    /// </summary>
    public enum SplitResultEnum
    {
        Success,
        /// <summary>No split point was found on the wall.</summary>
        SplitElementNotFound,
        /// <summary>A split point is closer to an end of the wall than the minimal distance.</summary>
        DistFromEndIsTooSmall,
        /// <summary>A split point lies outside the wall.</summary>
        PointOutsideWall
    }
}
