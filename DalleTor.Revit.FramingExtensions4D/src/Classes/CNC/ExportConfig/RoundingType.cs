/*
 * Rounding mode, each with a localized caption: Default (0), toward the nearest larger number (1)
 * or toward the nearest smaller number (2).
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum RoundingType
    {
        [LocalizationKey("globalCaptionDefault", "Default")]
        Default,
        [LocalizationKey("globalCaptionToNearestLargestNumber", "To Nearest Largest Number")]
        ToNearestLargest,
        [LocalizationKey("globalCaptionToNearestSmallestNumber", "To Nearest Smallest Number")]
        ToNearestSmallest
    }
}
