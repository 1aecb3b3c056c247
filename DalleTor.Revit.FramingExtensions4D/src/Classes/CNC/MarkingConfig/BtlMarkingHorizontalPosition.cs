/*
 * Horizontal placement of marking text, Left, Center or Right as 0 to 2, so an unset value means
 * Left.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    using DalleTor.Wpf.Extensions.Attributes;

    public enum BtlMarkingHorizontalPosition
    {
        [LocalizationKey("globalCaptionLeft", "Left")]
        Left,
        [LocalizationKey("globalCaptionCenter", "Center")]
        Center,
        [LocalizationKey("globalCaptionRight", "Right")]
        Right
    }
}
