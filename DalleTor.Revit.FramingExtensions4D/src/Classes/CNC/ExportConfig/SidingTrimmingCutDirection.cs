/*
 * Cut direction for siding trimming, fixed at 0 to 2, with localized captions.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum SidingTrimmingCutDirection
    {
        /// <summary>
        /// None's caption is a single space, so it displays as an almost blank entry.
        /// </summary>
        [LocalizationKey("globalCaptionNone", " ")]
        None = 0,
        [LocalizationKey("globalCaptionBottomToTop", "Bottom to Top")]
        BottomToTop = 1,
        [LocalizationKey("globalCaptionTopToBottom", "Top to Bottom")]
        TopToBottom = 2
    }
}
