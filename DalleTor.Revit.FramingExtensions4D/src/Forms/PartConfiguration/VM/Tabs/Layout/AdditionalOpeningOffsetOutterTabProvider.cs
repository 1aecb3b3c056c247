/*
 * Sets up the outer-sheathing counterpart of the inner opening offset tab, sharing the
 * AdditionalOpeningOffsetTab tag. It shows Sheathing_LayoutTree_Tab2 images from the
 * SheathingLayout folder, the same pair the split settings tab uses, and builds them once the path
 * is set.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class AdditionalOpeningOffsetOutterTabProvider : MouseMoveChangeImageTabBase
    {
        public AdditionalOpeningOffsetOutterTabProvider()
        {
            base.TAG = "AdditionalOpeningOffsetTab";
            base.DisplayName =FramingLocalizationUtils.GetString("globalCaptionOuterSheating" ,""); 
            BaseImagePath ="pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab2";
            
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
