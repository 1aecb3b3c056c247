/*
 * Sets up the free-end connection tab, taking its caption from FramingLocalizationUtils rather
 * than Ac.Mui. It points the base class at the Free-End-Outer-Inner folder with base name
 * EndConnectionTree_Tab3 before building the default images.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class FreeEndStartTabProvider : MouseMoveChangeImageTabBase
    {
        public FreeEndStartTabProvider()
        {
            base.TAG = "PartConnectionSettingsTab";
            base.DisplayName =  DalleTor.Revit.FramingExtensions4D.Classes.Utils.FramingLocalizationUtils.GetString(
                "globalCaptionFreeEndConnectionSheathing", "");
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Free-End-Outer-Inner\\";
            BaseImageName = "EndConnectionTree_Tab3";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
