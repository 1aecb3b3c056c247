using DalleTor.Repository.Configuration;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// How the sheathing of a frame host is split, with its own layout, mark, opening and corner
    /// settings for the inner and the outer sheathing.
    /// </summary>
    public class SheathingConfigurationVM : PartOrSheathingConfigurationVmBase, IXmlConfigurationWithPersistance<SheathingConfigurationVM>
    {
        public InnerOuterSheathing<SheatingLayoutSettings> SheatingLayoutSettings { get; set; } = new InnerOuterSheathing<SheatingLayoutSettings>();

        public InnerOuterSheathing<SheatingMarkSettings> SheatingMarkSettings { get; set; } = new InnerOuterSheathing<SheatingMarkSettings>();

        public InnerOuterSheathing<AdditionalOpeningOffsets> AdditionalOpeningOffsets { get; set; } = new InnerOuterSheathing<AdditionalOpeningOffsets>();

        public CornerConnectionSet LConnectionSettings { get; set; } = new CornerConnectionSet();

        public CornerConnectionSet VConnectionSettings { get; set; } = new CornerConnectionSet();

        public TConnectionSet TConnectionSettings { get; set; } = new TConnectionSet();
    }
}
