/*
 * Kind of framing element: frame, opening, join, or unidentified.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.Enums
{
    public enum FrameType
    {
        Unidentified,
        Frame,
        Opening,
        Join
    }
}
