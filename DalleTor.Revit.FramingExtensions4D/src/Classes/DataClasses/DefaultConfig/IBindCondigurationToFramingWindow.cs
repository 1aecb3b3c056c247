/*
 * Binds a configuration object for a given structural material type and configuration type to the
 * framing window.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
    using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.LayeredConfigs;

    using Autodesk.Revit.DB.Structure;

    public interface IBindCondigurationToFramingWindow
    {
        void BindCurrentConfig(IXmlConfigurationBase configBase, StructuralMaterialType materialType, ConfigurationType ct);
    }
}
