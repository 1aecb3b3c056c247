/*
 * Supplies the stored horizontal split-by-spacing configurations from their XML file and, when
 * none are stored, a default one named from the string table.
 */
using Ac.Mui;
using DalleTor.SplitExtentions.Settings;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders
{
    /// <summary>
    /// The stored configurations of the horizontal split by spacing.
    /// </summary>
    public class HorizontalSplitSettingsBySpacingRepositoryProvider : XmlRepositoryProvider<SplitBySpacingSettings>
    {
        public const string FileName = "HorizontalSplitSettingsBySpacing.xml";

        public HorizontalSplitSettingsBySpacingRepositoryProvider() : base(FileName)
        {
        }

        public override SplitBySpacingSettings CreateDefault()
        {
            // 3000 / 304.8 turns 3000 mm into Revit's internal feet, about 9.84 ft per panel.
            return new SplitBySpacingSettings
            {
                Name = Localization.GetString("labelDefaultConfiguration"),
                PanelSize = 3000 / 304.8,
            };
        }
    }
}
