namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// The data a frame configuration is saved with.
    /// </summary>
    public class FrameConfigurationData
    {
    }
}
