/*
 * Placement rule for rebar dimensions: nearest side, 0 and the default; top-left, 1; or
 * bottom-right, 2.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public enum RebarDimensionPositioningRules
    {
        [LocalizationKeyAttribute("globalCaptionNoRule", "Nearest Side", "")]
        NoRule = 0,

        [LocalizationKeyAttribute("globalTopLeft", "Top-Left", "")]
        TopLeftRule = 1,

        [LocalizationKeyAttribute("globalBottomRightRule", "Bottom-Right", "")]
        BottomRight = 2
    }
}
