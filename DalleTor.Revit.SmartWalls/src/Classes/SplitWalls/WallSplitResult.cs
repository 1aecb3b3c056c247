using Autodesk.Revit.DB;

namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
    /// <summary>
    /// One piece of a split wall: the wall and the stretch of the original it covers, as
    /// distances from the start of the location line, or heights above the wall's base for a
    /// horizontal split.
    /// </summary>
    public class WallSplitResult
    {
        public WallSplitResult(Wall wall, double from, double to, bool horizontal)
        {
            Wall = wall;
            From = from;
            To = to;
            Horizontal = horizontal;
        }

        public Wall Wall { get; }
        public double From { get; }
        public double To { get; }
        public bool Horizontal { get; }
    }
}
