namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// The frame configuration whose connections are checked.
    /// </summary>
    public class FrameConfigurationInfo
    {
    }
}
