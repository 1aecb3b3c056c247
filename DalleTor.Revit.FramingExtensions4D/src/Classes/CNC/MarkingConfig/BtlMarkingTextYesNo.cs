/*
 * Yes or no choice where Yes is 0, so default(BtlMarkingTextYesNo) is Yes, not No.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum BtlMarkingTextYesNo
    {
        [LocalizationKey("globalCaptionYes", "Yes")]
        Yes,
        [LocalizationKey("globalCaptionNo", "No")]
        No,
    }
}
