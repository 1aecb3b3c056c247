/*
 * Horizontal placement rule for a smart tag. Values are implicit, Left 0 through PositionByHost 3,
 * so inserting or reordering members renumbers the ones after them.
 */
using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.Enums
{
    public enum TagginRulePositionHorizontal
    {
        [LocalizationKeyAttribute("globalCaptionLeft", "left", "")]
        Left  ,

        [LocalizationKeyAttribute("globalCaptionRight", "right", "")]
        Right,

        [LocalizationKeyAttribute("globalCaptionCenter", "center", "")]
        Center,

        [LocalizationKeyAttribute("globalCaptionPositionByHost", "position by host", "")]
        PositionByHost
    }
}
