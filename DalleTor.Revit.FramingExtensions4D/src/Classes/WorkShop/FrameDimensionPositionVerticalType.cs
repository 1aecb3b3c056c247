/*
 * Top or bottom placement for vertical frame dimensions; zero, the default value, names neither
 * member.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public enum FrameDimensionPositionVerticalType
    {
        [System.ComponentModel.Description("Top")] Top = 1,
        [System.ComponentModel.Description("Bottom")] Bottom = 2
    }
}
