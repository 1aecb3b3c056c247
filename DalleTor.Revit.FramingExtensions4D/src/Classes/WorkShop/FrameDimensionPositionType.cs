/*
 * Dimension positions top, bottom, left and right, with values 1 to 4 and matching descriptions.
 * No member has the value 0.
 */
using System.ComponentModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public enum FrameDimensionPositionType
    {
        [Description("Top")]
        Top = 1,

        [Description("Bottom")]
        Bottom = 2,
        
        [Description("Left")]
        Left = 3,
        
        [Description("Right")]
        Right = 4
    }
}
