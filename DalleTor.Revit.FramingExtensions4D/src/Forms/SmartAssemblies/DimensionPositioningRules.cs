/*
 * Dimension placement rule: top-left with bottom-right, or whichever side is nearest; TopLeftRule
 * is 0 and the default.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public enum DimensionPositioningRules
    {
        [LocalizationKeyAttribute("globalTopLeftRule", "Top-Left and Bottom-Right", "")]
        TopLeftRule,

        [LocalizationKeyAttribute("globalCaptionNoRule","Nearest Side", "")]
        NoRule
    }
}
