namespace DalleTor.Revit.FramingExtensions4D
{
    /// <summary>
    /// Which tool the framing library serves in this session.
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static bool SMART_WALLS { get; set; }
    }
}
