/*
 * Looks up the part or sheathing configuration that belongs to a host object layer configuration
 * view model.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public interface IPartOrSheathingConfigurationVirtualRepository
    {
        PartOrSheathingConfiguration GetConfiguration(HostObjectLayerConfigVM layerConfig);

    }
}
