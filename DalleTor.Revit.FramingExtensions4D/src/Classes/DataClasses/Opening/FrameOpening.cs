namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Opening
{
    /// <summary>
    /// An opening of a frame, whose header and sill members are framed around it.
    /// </summary>
    public class FrameOpening
    {
    }
}
