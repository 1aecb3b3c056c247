using DalleTor.Repository.Configuration;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How the parts of a single layer are split: one layout, mark and opening setting, and the
    /// outer and inner corner of each connection.
    /// </summary>
    public class PartConfigurationVM : PartOrSheathingConfigurationVmBase, IXmlConfigurationWithPersistance<PartConfigurationVM>
    {
        public SheatingLayoutSettings SheatingLayoutSettings { get; set; } = new SheatingLayoutSettings();

        public PartSplitSettings SplitSettings { get; set; } = new PartSplitSettings();

        public SheatingMarkSettings SheatingMarkSettings { get; set; } = new SheatingMarkSettings();

        public AdditionalOpeningOffsets AdditionalOpeningOffsets { get; set; } = new AdditionalOpeningOffsets();

        public PartCornerConnectionSet LConnectionSettings { get; set; } = new PartCornerConnectionSet();

        public PartCornerConnectionSet VConnectionSettings { get; set; } = new PartCornerConnectionSet();

        public CornerConnectionSettings TConnectionSettings { get; set; } = new CornerConnectionSettings();

        /// <summary>
        /// The captions and pictures of the settings, which are not saved.
        /// </summary>
        public void InitDisplayAttributes()
        {
            SheatingDimensionSettings.InitDisplayAttributes(true);
            LConnectionSettings.InitDisplayAttributes(false);
            VConnectionSettings.InitDisplayAttributes(true);
            TConnectionSettings.InitDisplayAttributes(false);
            FreeEndConnectionSettings.InitDisplayAttributes();
        }
    }
}
