/*
 * Shared contract for objects that carry a settable configuration name.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public interface IConfigurationName
    {
        string ConfigurationName { get; set; }
    }
}
