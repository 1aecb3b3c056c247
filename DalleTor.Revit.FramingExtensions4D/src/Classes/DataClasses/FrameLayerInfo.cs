namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// The host layer a frame belongs to.
    /// </summary>
    public class FrameLayerInfo
    {
        public int MainLayer { get; set; }
    }
}
