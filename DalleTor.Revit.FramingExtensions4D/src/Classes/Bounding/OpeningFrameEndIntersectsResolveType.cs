/*
 * Chooses which side is deleted when an opening meets a frame end: the frame end elements (0) or
 * the opening elements (1).
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Bounding
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum OpeningFrameEndIntersectsResolveType
    {
        [Localized("buttonDeletexx", "Delete Frame End Elements")]
        DeleteFrameEnd = 0,
        [Localized("buttonDeletexx", "Delete Opening Elements")]
        DeleteOpeningElements = 1
    }
}
