/*
 * Side from which horizontal sheathing is laid out: start, end or both; implicit values FromStart
 * 0, FromEnd 1, Both 2.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model
{
    public enum HorizontalSheathingDirection
    {
        [LocalizationKeyAttribute("globalCaptionCrippleSpacingFromStart", "From Start", "")]
        FromStart,

        [LocalizationKeyAttribute("globalCaptionOffsetFromEnd", "From End", "")]
        FromEnd,

        [LocalizationKeyAttribute("globalCaptionFromBothSides", "From Both Sides", "")]
        Both
    }
}
