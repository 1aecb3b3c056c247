/*
 * Extent of sheathing nailing: none, complete or contour only. None is 0, so an unset value reads
 * as None.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum SheatNailingType
    {
        [LocalizationKey("globalCaptionNone", "None")]
        None,
        [LocalizationKey("globalCaptionComlete", "Complete")]
        Complete,
        [LocalizationKey("globalCaptionContour", "Contour")]
        SheatContour
    }
}
