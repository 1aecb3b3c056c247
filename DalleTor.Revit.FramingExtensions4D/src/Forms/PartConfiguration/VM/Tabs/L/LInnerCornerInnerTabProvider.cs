/*
 * Sets up the L-corner tab for the inner corner with inner sheathing. Until the mouse enters a
 * settings group, its images come from the Inner-Corner-Inner-Sheating folder as
 * LConnectionTree_Tab2_2D.png and LConnectionTree_Tab2_3D.png.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LInnerCornerInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public LInnerCornerInnerTabProvider()
        {
            base.TAG = "PartConnectionSettingsTab";
            base.DisplayName =  Ac.Mui.Localization.GetString("globalCaptionInnerInnerSheating");
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Inner-Corner-Inner-Sheating\\";
            BaseImageName = "LConnectionTree_Tab2";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
