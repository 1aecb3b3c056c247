/*
 * Builds the rule tabs of the Smart Details dialog: a base tab sets its tag and a pack URI to a
 * localized image among the assembly's tab image resources, and one subclass per rule group passes
 * its fixed tag and image file.
 */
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
            // Each subclass passes its own class name as the tag.
            this.TAG = tag;
            // The localized file name is appended to a pack URI into this assembly's resources, so
            // that file must exist as a resource in that folder.
            this.TabInnerImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
                DalleTor.Revit.FramingExtensions4D.Classes.Utils.LocalizedFileNameProvider.GetLocalizedFileName(imageFileName);
        }

        public void RefreshTabImages(SmartDetailsConfiguration settings)
        {
        }
    }

    public class LineEndFacesTab : RuleTab
    {
        public LineEndFacesTab()
            : base("LineEndFacesTab", "LineBasedEndFacesTree_Tab1_2D_X.png")
        {
        }
    }

    public class LineTopBottomBasedCopyTab : RuleTab
    {
        public LineTopBottomBasedCopyTab()
            : base("LineTopBottomBasedCopyTab", "LineBasedTopBotPerpFaces_Tab1_2D_X.png")
        {
        }
    }

    public class LineVerticalSideFacesTab : RuleTab
    {
        public LineVerticalSideFacesTab()
            : base("LineVerticalSideFacesTab", "LineBasedVerticalSideFacesTree_Tab1_2D_X.png")
        {
        }
    }

    public class PointSideFacesTab : RuleTab
    {
        public PointSideFacesTab()
            : base("PointSideFacesTab", "PointSideFacesTree_Tab1_2D_X.png")
        {
        }
    }

    public class PointEndFacesTab : RuleTab
    {
        public PointEndFacesTab()
            : base("PointEndFacesTab", "PointEndFacesTree_Tab1_2D_X.png")
        {
        }
    }
}
