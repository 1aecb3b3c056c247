using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared
{
    public class SplitSettingsTabProvider : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// Sets up the special-layout split settings tab under the SplitSettingsTab tag, with a
        /// caption looked up through FramingLocalizationUtils. By default it shows
        /// Sheathing_LayoutTree_Tab2_2D.png and _3D.png from the SheathingLayout folder, as the
        /// outer opening offset tab does.
        /// </summary>
        public SplitSettingsTabProvider()
        {
            base.TAG = "SplitSettingsTab";
            base.DisplayName = FramingLocalizationUtils.GetString("globalCaptionSpecialLayout"
                , "Special Layout"
                );
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab2";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
