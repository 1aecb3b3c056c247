/*
 * Sets up the L-corner tab for the outer corner with outer sheathing, with base name
 * LConnectionTree_Tab3. Like the other L tabs it carries the PartConnectionSettingsTab tag, and
 * SetDefaultImages comes last so it sees the folder and name.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LOuterCornerOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public LOuterCornerOuterTabProvider() : base()
        {
            base.TAG = "PartConnectionSettingsTab";
            base.DisplayName =  Ac.Mui.Localization.GetString("globalCaptionOuterOutterSheating");
            BaseImagePath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Outer-Corner-Outer-Sheating\\";
            BaseImageName = "LConnectionTree_Tab3";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
          
        }
    }
}
