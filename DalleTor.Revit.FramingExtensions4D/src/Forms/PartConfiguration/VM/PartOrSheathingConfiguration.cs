using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies.NRound;
using DalleTor.Revit.FramingExtensions4D.Frame.Layers;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The configuration a layer's parts are split by: a sheathing or a part (paneling)
    /// configuration, with the layer type that picks the inner or outer sheathing's layout.
    /// </summary>
    public class PartOrSheathingConfiguration
    {
        public PartOrSheathingConfiguration()
        {
        }

        public PartOrSheathingConfiguration(SheathingConfigurationVM sheathingConfiguration, PartConfigurationVM panelingConfiguration, FrameLayerType framingLayerType)
        {
            SheathingConfiguration = sheathingConfiguration;
            PanelingConfiguration = panelingConfiguration;
            FramingLayerType = framingLayerType;
            UpdateDivisionProfileType();
        }

        public SheathingConfigurationVM SheathingConfiguration { get; set; }

        public PartConfigurationVM PanelingConfiguration { get; set; }

        public FrameLayerType FramingLayerType { get; set; }

        /// <summary>
        /// Whether the sheets are laid horizontally or vertically.
        /// </summary>
        public SplitPartPriorityMode DivisionProfileType { get; set; }

        public PartOrSheathingConfigurationVmBase GetConfigurationVm()
        {
            return (PartOrSheathingConfigurationVmBase)SheathingConfiguration ?? PanelingConfiguration;
        }

        public SheatingLayoutSettings GetLayoutSettings()
        {
            if (SheathingConfiguration == null)
                return PanelingConfiguration.SheatingLayoutSettings;

            return FramingLayerType == FrameLayerType.InternalSheathing
                ? SheathingConfiguration.SheatingLayoutSettings.InnerSheathing
                : SheathingConfiguration.SheatingLayoutSettings.OuterSheathing;
        }

        /// <summary>
        /// Takes the division profile of the layout the configuration now has.
        /// </summary>
        public void UpdateDivisionProfileType()
        {
            DivisionProfileType = GetLayoutSettings().DivisionProfileType;
        }
    }
}
