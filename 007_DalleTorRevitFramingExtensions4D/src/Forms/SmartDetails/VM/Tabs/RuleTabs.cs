using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    /// <summary>
    /// A tab of one rule in the smart details dialog, showing the rule group's picture.
    /// </summary>
    public class RuleTab : MouseMoveChangeImageTabBase
    {
        public RuleTab(string tag, string imageFileName)
        {
            this.TAG = tag;
            this.TabInnerImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
                DalleTor.Revit.FramingExtensions4D.Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName(imageFileName);
        }

        public void RefreshTabImages(SmartDetailsConfiguration settings) { }
    }

    public class LineEndFacesTab() : RuleTab("LineEndFacesTab", "LineBasedEndFacesTree_Tab1_2D_X.png");

    public class LineTopBottomBasedCopyTab() : RuleTab("LineTopBottomBasedCopyTab", "LineBasedTopBotPerpFaces_Tab1_2D_X.png");

    public class LineVerticalSideFacesTab() : RuleTab("LineVerticalSideFacesTab", "LineBasedVerticalSideFacesTree_Tab1_2D_X.png");

    public class PointSideFacesTab() : RuleTab("PointSideFacesTab", "PointSideFacesTree_Tab1_2D_X.png");

    public class PointEndFacesTab() : RuleTab("PointEndFacesTab", "PointEndFacesTree_Tab1_2D_X.png");
}
