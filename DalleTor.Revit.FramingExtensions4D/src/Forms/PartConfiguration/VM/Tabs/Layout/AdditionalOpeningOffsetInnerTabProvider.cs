/*
 * Sets up the inner-sheathing tab of the additional opening offset group, tagged
 * AdditionalOpeningOffsetTab like its outer counterpart. It uses the SheathingLayout folder and
 * base name Sheathing_LayoutTree_Tab1, the same images as the free start-end-and-sides tab.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class AdditionalOpeningOffsetInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public AdditionalOpeningOffsetInnerTabProvider()
        {
            base.TAG = "AdditionalOpeningOffsetTab";
            base.DisplayName =FramingLocalizationUtils.GetString("globalCaptionInnerSheating" ,"");
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";
            
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
