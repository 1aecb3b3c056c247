namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.LayeredConfigs
{
    /// <summary>
    /// A frame configuration kept as XML.
    /// </summary>
    public interface IXmlConfigurationBase
    {
    }
}
