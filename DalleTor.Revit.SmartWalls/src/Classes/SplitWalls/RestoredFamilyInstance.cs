using Autodesk.Revit.DB;

namespace DalleTor.Revit.SmartWalls.Classes.SplitWalls
{
    /// <summary>
    /// An insert after a split: the instance, the piece that hosts it, and, for an opening that
    /// crosses a cut, the piece beside it that it must cut too.
    /// </summary>
    public class RestoredFamilyInstance
    {
        public FamilyInstance Instance { get; set; }
        public Wall Host { get; set; }
        public Wall CrossedPiece { get; set; }
        public WallSplitInfoAdditionalType AdditionalType { get; set; } = WallSplitInfoAdditionalType.Undefiend;
    }
}
