/*
 * Sets up the sheathing dimensions tab, whose tag equals its image base name
 * SheathingDimensionsTree_Tab1. A hovered group with image key 1 shows
 * SheathingDimensionsTree_Tab1_2D_1.png, and leaving restores the unkeyed pair.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class SheatingDimensionsTabProvider : MouseMoveChangeImageTabBase
    {
        public SheatingDimensionsTabProvider()
        {
            base.TAG = "SheathingDimensionsTree_Tab1";
            base.DisplayName = Ac.Mui.Localization.GetString("globalCaptionSheatingDimensions");
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheatingDimensions\\";
            BaseImageName = "SheathingDimensionsTree_Tab1";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
