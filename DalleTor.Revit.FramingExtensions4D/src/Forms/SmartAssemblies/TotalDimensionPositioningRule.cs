/*
 * Placement of total dimensions: top-left, implicit 0 and the default, or bottom-right, 1.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public enum TotalDimensionPositioningRule
    {
        [LocalizationKeyAttribute("globalTopLeft", "Top-Left", "")]
        TopLeft,

        [LocalizationKeyAttribute("globalBottomRightRule", "Bottom-Right", "")]
        BottomRight
    }
}
