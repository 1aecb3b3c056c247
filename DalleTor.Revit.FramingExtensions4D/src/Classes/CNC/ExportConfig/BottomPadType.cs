/*
 * Two bottom pad options, UG and LS, each with a localization key; UG is the zero and default
 * value.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum BottomPadType
    {
        [LocalizationKey("globalCaptionUG", "UG")]
        UG,
        [LocalizationKey("globalCaptionLS", "LS")]
        LS
    }
}
