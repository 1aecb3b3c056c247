/*
 * Side from which layout markings are placed, with values fixed at 0 to 5. The choices are left,
 * right, inner, outer, by a connected member, or from the studs' side.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

    public enum LayoutMarkingSideEnum
    {
        [Localized("globalCaptionLeft", "Left")]
        Left = 0,
        [Localized("globalCaptionRight", "Right")]
        Right = 1,
        [Localized("globalCaptionInner", "Inner")]
        Inner = 2,
        [Localized("globalCaptionOuter", "Outer")]
        Outer = 3,
        [Localized("globalCaptionByConnectedMember", "Connected")]
        ByConnectedMember = 4,
        [Localized("globalCaptionFromStudsSide", "Studs")]
        FromStudsSide = 5
    }
}
