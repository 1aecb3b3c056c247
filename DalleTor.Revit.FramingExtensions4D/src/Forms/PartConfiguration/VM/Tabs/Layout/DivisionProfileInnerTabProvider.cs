/*
 * Two sheathing tabs, inner and outer, that share one tag and one image folder and differ only in
 * their caption key and image base name (Tab1 for inner, Tab2 for outer). Each constructor sets
 * the tag, caption and image location, then initializes images once those are in place.
 */
using System.Text;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class DivisionProfileInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public DivisionProfileInnerTabProvider()
        {
            // The outer tab uses this same tag, so only the caption and the image name tell the
            // two apart.
            TAG = "DivisionProfileTab";

            // The default text passed here is empty, unlike the membrane nailing tab, which
            // supplies an English caption.
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "");

            BaseImagePath = @"pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {

        }
    }

    public class DivisionProfileOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public DivisionProfileOuterTabProvider()
        {
            // Same tag as the inner tab; the outer variant differs only in the caption key below
            // and the Tab2 image name.
            TAG = "DivisionProfileTab";

            DisplayName = FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");

            BaseImagePath = @"pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\Forms\PartConfiguration\Resources\Images\Tabs\SheathingLayout\";
            BaseImageName = "Sheathing_LayoutTree_Tab2";

            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {

        }
    }
}
