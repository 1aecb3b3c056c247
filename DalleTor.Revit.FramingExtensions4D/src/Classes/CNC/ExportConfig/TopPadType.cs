/*
 * Two top pad options, OG and LS, with localization keys; OG is the zero and default value.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum TopPadType
    {
        [LocalizationKey("globalCaptionOG", "OG")]
        OG,
        [LocalizationKey("globalCaptionLS", "LS")]
        LS
    }
}
