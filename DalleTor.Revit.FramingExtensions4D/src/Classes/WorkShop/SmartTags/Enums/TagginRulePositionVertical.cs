/*
 * Vertical counterpart of the horizontal placement rule, with implicit values Top 0 to
 * PositionByHost 3. Center is 2 and PositionByHost 3 in both enums.
 */
using DalleTor.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags.Enums
{
    public enum TagginRulePositionVertical
    {
        [LocalizationKeyAttribute("globalCaptionTop", "top", "")]
        Top,

        [LocalizationKeyAttribute("globalCaptionBottom", "bottom", "")]
        Bottom,

        [LocalizationKeyAttribute("globalCaptionCenter", "center", "")]
        Center,

        [LocalizationKeyAttribute("globalCaptionPositionByHost", "position by host", "")]
        PositionByHost
    }
}
