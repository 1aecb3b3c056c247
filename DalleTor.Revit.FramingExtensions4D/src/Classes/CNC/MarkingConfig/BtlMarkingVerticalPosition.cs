/*
 * Vertical placement of marking text, Top, Center or Below as 0 to 2; an unset value means Top.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum BtlMarkingVerticalPosition
    {
        [LocalizationKey("globalCaptionTop", "Top")]
        Top,
        [LocalizationKey("globalCaptionCenter", "Center")]
        Center,
        [LocalizationKey("globalCaptionBelow", "Below")]
        Below
    }
}
