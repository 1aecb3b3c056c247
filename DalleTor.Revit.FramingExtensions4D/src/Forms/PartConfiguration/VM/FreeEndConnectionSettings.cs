using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The ends of a host that meet no other: the start and end connection, for a part or for the
    /// inner and outer sheathing, and the free start and free end.
    /// </summary>
    public class FreeEndConnectionSettings
    {
        public CornerConnectionSettings StartEndConnectionSheatingSettings { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings StartEndConnectionInnerSheatingSettings { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings StartEndConnectionOuterSheatingSettings { get; set; } = new CornerConnectionSettings();

        public PartConnectionSettings FreeEndConnectionSheatingSettings { get; set; } = new PartConnectionSettings();

        public PartConnectionSettings FreeEndEndConnectionSheatingSettings { get; set; } = new PartConnectionSettings();

        public void InitDisplayAttributes()
        {
            StartEndConnectionSheatingSettings.InitDisplayAttributes(false);
            StartEndConnectionInnerSheatingSettings.InitDisplayAttributes(false);
            StartEndConnectionOuterSheatingSettings.InitDisplayAttributes(false);
            FreeEndConnectionSheatingSettings.DisplayName = Localization.GetString("globalCaptionFreeEndStart");
            FreeEndEndConnectionSheatingSettings.DisplayName = Localization.GetString("globalCaptionFreeEndEnd");
        }
    }

    /// <summary>
    /// The outer and the inner corner of a part's connection.
    /// </summary>
    public class PartCornerConnectionSet
    {
        public CornerConnectionSettings OuterCorner { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings InnerCorner { get; set; } = new CornerConnectionSettings();

        public void InitDisplayAttributes(bool isVConnection)
        {
            OuterCorner.InitDisplayAttributes(isVConnection);
            InnerCorner.InitDisplayAttributes(isVConnection);
        }
    }

    /// <summary>
    /// The CNC nailing settings of a part or sheathing configuration.
    /// </summary>
    public class CncNailingSettings
    {
    }
}
