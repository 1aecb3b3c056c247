/*
 * Placement rule for free dimensions: bottom-right only, 0 and the default, or top-left with
 * bottom-right, 1.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public enum FreeDimensionPositioningRule
    {
        [LocalizationKeyAttribute("globalBottomRightRule", "Bottom-Right", "")]
        BottomRight,

        [LocalizationKeyAttribute("globalTopLeftRule", "Top-Left and Bottom-Right", "")]
        TopLeftBottomRightRule
    }
}
