/*
 * These are Smart Details rule view-models for line-based copying between top and bottom. The base
 * constructor picks the LineTopBottomBasedRule tree node, the Config tab, a localized preview
 * image, and a bottom, 90-degree-rotated X axis. Each derived class repeats that setup but opens a
 * different tab.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Docks;
using System.Xml.Serialization;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    /// <summary>
    /// XmlInclude registers the derived types with XmlSerializer. Without it, serializing a
    /// subclass instance through a LineTopBottomBasedCopy reference throws
    /// InvalidOperationException.
    /// </summary>
    [XmlInclude(typeof(LineTopBottomBasedCopy2))]
    [XmlInclude(typeof(LineTopBottomBasedCopy3))]
    [XmlInclude(typeof(LineTopBottomBasedCopy4))]
    public class LineTopBottomBasedCopy: LineBasedRule
    {
        public LineTopBottomBasedCopy()
        {
            SelectedTreeNodeIndex = (int)TreeViewIndex.LineTopBottomBasedRule;
            SelectedTabIndex = (int)TabIndex.Config;
            RuleName = nameof(LineTopBottomBasedCopy);
            BaseImage = LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBotPerpFaces_Tab1_2D_X.png");
            XAxis.Location = Location.Bottom;
            XAxis.IsRotated90Degrees = true;
        }
    }

    public class LineTopBottomBasedCopy2 : LineTopBottomBasedCopy
    {
        /// <summary>
        /// The base constructor runs first, so these lines rewrite the same values. Only
        /// SelectedTabIndex differs, giving ManualConnection instead of Config.
        /// </summary>
        public LineTopBottomBasedCopy2()
        {
            SelectedTreeNodeIndex = (int)TreeViewIndex.LineTopBottomBasedRule;
            SelectedTabIndex = (int)TabIndex.ManualConnection;
            // All variants keep the base class name as RuleName, so they report the same rule.
            RuleName = nameof(LineTopBottomBasedCopy);
            BaseImage = LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBotPerpFaces_Tab1_2D_X.png");
            XAxis.Location = Location.Bottom;
            XAxis.IsRotated90Degrees = true;
        }
    }

    public class LineTopBottomBasedCopy3 : LineTopBottomBasedCopy
    {
        public LineTopBottomBasedCopy3()
        {
            SelectedTreeNodeIndex = (int)TreeViewIndex.LineTopBottomBasedRule;
            SelectedTabIndex = (int)TabIndex.LipCutter;
            RuleName = nameof(LineTopBottomBasedCopy);
            BaseImage = LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBotPerpFaces_Tab1_2D_X.png");
            XAxis.Location = Location.Bottom;
            XAxis.IsRotated90Degrees = true;
        }
    }

    public class LineTopBottomBasedCopy4 : LineTopBottomBasedCopy
    {
        public LineTopBottomBasedCopy4()
        {
            SelectedTreeNodeIndex = (int)TreeViewIndex.LineTopBottomBasedRule;
            SelectedTabIndex = (int)TabIndex.Springline;
            RuleName = nameof(LineTopBottomBasedCopy);
            BaseImage = LocalizedFileNameProvider.GetLocalizedFileName("LineBasedTopBotPerpFaces_Tab1_2D_X.png");
            XAxis.Location = Location.Bottom;
            XAxis.IsRotated90Degrees = true;
        }
    }
}
