/*
 * Controller that holds a default configuration name and refreshes controls for a configuration
 * type. The material type defaults to Undefined when it is omitted.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config
{
    using Autodesk.Revit.DB.Structure;

    public interface IMultiConfigController
    {
        string DefaultConfig { get; set; }
        void RefreshControls(ConfigurationType ct, StructuralMaterialType mt = StructuralMaterialType.Undefined);
        void SetConfigurationControls();
    }
}
