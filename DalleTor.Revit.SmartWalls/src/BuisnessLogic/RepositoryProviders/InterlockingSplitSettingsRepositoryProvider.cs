/*
 * Supplies the stored wall-end interlock configurations from their XML file, and a default one
 * with equal teeth for when none are stored.
 */
using Ac.Mui;
using DalleTor.Revit.SmartWalls.Classes.DTO;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders
{
    /// <summary>
    /// The stored interlock configurations.
    /// </summary>
    public class InterlockingSplitSettingsRepositoryProvider : XmlRepositoryProvider<WallEndInterlockConfiguration>
    {
        public const string FileName = "InterlockingSplitSettings.xml";

        public InterlockingSplitSettingsRepositoryProvider() : base(FileName)
        {
        }

        public override WallEndInterlockConfiguration CreateDefault()
        {
            // Millimetre sizes divided by 304.8 give Revit's internal feet: the 300 mm tooth
            // height and length are about 0.984 ft, and the 2 mm gaps about 0.0066 ft.
            return new WallEndInterlockConfiguration
            {
                Name = Localization.GetString("labelDefaultConfiguration"),
                InterlockSettings = new EndInterlockSettings
                {
                    TopToothHeight = 300 / 304.8,
                    TopToothLength = 300 / 304.8,
                    VerticalGap = 2 / 304.8,
                    HorizontalGap = 2 / 304.8,
                    Type = InterlockType.Equal
                }
            };
        }
    }
}
