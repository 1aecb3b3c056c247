/*
 * Smart tag rule for avoiding overlaps between tags: not at all, in both directions, or in one
 * direction only. Values are explicit 0 to 3, with None as the default.
 */
using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.Enums
{
    public enum TagginRuleAvoidTagOverlap
    {
        [LocalizationKeyAttribute("globalCaptptionNone", "none", "")]
        None = 0,

        [LocalizationKeyAttribute("globalCaptionVerticallyAndHorizontally", "verticallyAndHorizontally", "")]
        VerticallyAndHorizontally = 1,

        [LocalizationKeyAttribute("globalCaptionOnlyVertically", "vertically", "")]
        Vertically = 2,

        [LocalizationKeyAttribute("globalCaptionOnlyHorizontally", "horizontally", "")]
        Horizontally = 3
    }
}
