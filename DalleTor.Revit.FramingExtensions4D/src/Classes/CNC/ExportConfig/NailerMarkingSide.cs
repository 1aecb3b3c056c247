/*
 * Side on which nailers are marked, with explicit values 0 to 4 and localized captions. Both is 0
 * and so is the value of an unset field.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum NailerMarkingSide
    {
        [Localized("globalCaptionBoth", "Both")]
        Both = 0,
        [Localized("globalCaptionLeft", "Left")]
        Left = 1,
        [Localized("globalCaptionRight", "Right")]
        Right = 2,
        [Localized("globalCaptionBottom", "Bottom")]
        Bottom = 3,
        [Localized("globalCaptionTop", "Top")]
        Top = 4
    }
}
