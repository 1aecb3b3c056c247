/*
 * Why a split is made: a T join, a gap in a layer, a plate split, a nogging split, or frame end
 * settings.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Split
{
    public enum SplitReasons
    {
        TJoin,
        GapInLayer,
        TopBottomPlateSplit,
        NoggingSplit,
        FrameEndSplitSettings
    }
}
