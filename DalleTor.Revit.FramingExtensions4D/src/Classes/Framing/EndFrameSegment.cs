using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing
{
    /// <summary>
    /// The vertical line at the start or the end of a frame.
    /// </summary>
    public class EndFrameSegment : VerticalFrameSegment
    {
    }
}
