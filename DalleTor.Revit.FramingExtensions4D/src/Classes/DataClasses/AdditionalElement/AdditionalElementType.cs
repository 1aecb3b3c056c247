/*
 * Kinds of added framing elements, numbered 0 to 4 in declaration order.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    public enum AdditionalElementType
    {
        Vertical = 0,
        Horizontal,
        Diagonal,
        SupportStudVertical,
        VerticalBlock
    }
}
