namespace DalleTor.Revit.FramingExtensions4D.Classes.Split.PlateSplit
{
    /// <summary>
    /// Where a plate segment is split.
    /// </summary>
    public class SegmentSplitInfo
    {
    }
}
