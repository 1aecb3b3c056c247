/*
 * Three operation codes for overlapping round holes, numbered 0 to 2 in declaration order. Each
 * has a localization key whose text repeats the code.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum RoundOvelappingHolesOperationType
    {
        [LocalizationKey("globalCaptionKB", "KB")]
        KB,
        [LocalizationKey("globalCaptionMP", "MP")]
        MP,
        [LocalizationKey("globalCaptionBoZ", "BOZ")]
        BOZ
    }
}
