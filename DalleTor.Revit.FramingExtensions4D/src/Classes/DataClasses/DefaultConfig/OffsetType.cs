/*
 * How an offset is measured: by slope, vertically or horizontally, as values 1 to 3.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum OffsetType
    {
        /// <summary>
        /// Invalid is 0 and has no caption, so an unset field reads as Invalid rather than as a
        /// real method.
        /// </summary>
        Invalid = 0,
        [Localized("globalCaptionOffsetCalculationTypeBySlope", "by Slope")]
        BySlope = 1,
        [Localized("globalCaptionOffsetCalculationTypeByVertically", "Vertically")]
        Vertically = 2,
        [Localized("globalCaptionOffsetCalculationTypeByHorizontally", "Horizontally")]
        Horizontally = 3
    }
}
