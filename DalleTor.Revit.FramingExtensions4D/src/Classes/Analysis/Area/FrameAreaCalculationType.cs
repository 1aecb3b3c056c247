/*
 * Selects how a framing area is measured: openings counted, opening area subtracted, or maximal
 * length times maximal height. The first member is 0, so an unset value means area including
 * openings.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Analysis.Area
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum FrameAreaCalculationType
    {
        [LocalizationKey("globalCaptionFramingAreaIncludingOpenings", "Framing Area including Openings")]
        AreaIncludingOpenings,
        [LocalizationKey("globalCaptionFramingAreaExcludingOpenings", "Framing Area minus area of Openings")]
        AreaExcludingOpenings,
        [LocalizationKey("globalCaptionFramingAreaLengthByHeight", "Maximal Length x Maximal Height")]
        AreaByLengthAndHeight
    }
}
