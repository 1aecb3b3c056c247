/*
 * Where a vertical split is placed near an opening. Values are explicit; Invalid holds 3 without a
 * caption, so OnNearestKing sits at 4, and None, 0, is the default.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model
{
    public enum SplitVerticalyNearOpeningType
    {
        [LocalizationKeyAttribute("globalCaptionNone", "None", "")]
        None = 0,

        [LocalizationKeyAttribute("globalCaptionVerticalSplitOnOpeningSide", "Opening Side", "")]
        OnOpeningSide = 1,

        [LocalizationKeyAttribute("globalCaptionVerticalSplitOnOpeningNearestStud", "Nearest Stud", "")]
        OnNearestStud = 2,

        Invalid = 3,

        [LocalizationKeyAttribute("globalCaptionVerticalSplitOnOpeningNearestKing", "Nearest King", "")]
        OnNearestKing = 4
    }
}
