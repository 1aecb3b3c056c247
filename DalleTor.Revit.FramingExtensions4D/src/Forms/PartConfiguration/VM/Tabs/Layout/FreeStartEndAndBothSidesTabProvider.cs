/*
 * Sets up the tab for free start, end and both-side sheathing under its own
 * FreeStartEndAndBothSidesTab tag. It reuses the Sheathing_LayoutTree_Tab1 images from the
 * SheathingLayout folder, so its defaults match the inner opening offset tab.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class FreeStartEndAndBothSidesTabProvider : MouseMoveChangeImageTabBase
    {
        public FreeStartEndAndBothSidesTabProvider() : base()
        {
            base.TAG = "FreeStartEndAndBothSidesTab";
            base.DisplayName = Ac.Mui.Localization.GetString("globalCaptionFreeEndStartAndSidesSheathing");
            BaseImagePath =  "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";

            SetDefaultImages();
        }


        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
