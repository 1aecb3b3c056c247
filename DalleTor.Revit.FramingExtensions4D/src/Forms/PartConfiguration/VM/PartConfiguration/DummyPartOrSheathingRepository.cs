/*
 * Satisfies the layer configuration lookup with one fixed configuration. The layer argument is
 * ignored, so every layer gets the same instance given at construction.
 */
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration
{
    /// <summary>
    /// Gives every layer the one configuration it holds.
    /// </summary>
    public class DummyPartOrSheathingRepository : IPartOrSheathingConfigurationVirtualRepository
    {
        private readonly PartOrSheathingConfiguration _configuration;

        public DummyPartOrSheathingRepository(PartOrSheathingConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// The same object is returned each time, so an edit made for one layer shows for all.
        /// </summary>
        public PartOrSheathingConfiguration GetConfiguration(HostObjectLayerConfigVM layerConfig)
        {
            return _configuration;
        }
    }
}
