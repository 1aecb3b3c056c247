using System;

namespace DalleTor.Revit.FramingExtensions4D.Frame.Layers
{
    /// <summary>
    /// One layer of a frame host: what it is framed as and the part or sheathing configuration
    /// assigned to it, by name and GUID.
    /// </summary>
    public class HostObjectLayerConfigVM
    {
        public int LayerIndex { get; set; }

        public FrameLayerType FramingLayerType { get; set; }

        public string SheathingConfigurationName { get; set; }

        public Guid SheathingConfigurationGUID { get; set; }

        public bool HasSheathingConfigAssigned()
        {
            return !string.IsNullOrEmpty(SheathingConfigurationName) || SheathingConfigurationGUID != Guid.Empty;
        }
    }
}
