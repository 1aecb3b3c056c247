/*
 * Left and right positions with values 3 and 4, matching the members of the same name in
 * FrameDimensionPositionType.
 */
using System.ComponentModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public enum FrameDimensionPositionHorizontalType
    {
        [Description("Left")]
        Left = 3,

        [Description("Right")]
        Right = 4
    }
}
