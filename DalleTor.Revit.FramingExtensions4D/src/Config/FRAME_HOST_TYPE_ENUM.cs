namespace DalleTor.Revit.FramingExtensions4D.Config
{
    /// <summary>
    /// The kind of host the framing tool of this session frames.
    /// </summary>
    public enum FRAME_HOST_TYPE_ENUM
    {
        WALL = 0,
        FLOOR = 1,
        ROOF = 2
    }
}
