/*
 * Builds the outer and inner tab pictures of the four rebar dimensioning tabs in the settings
 * tree. Each derived provider fixes a tag and a caption and names the RebarSettings entries it
 * edits. The base sets the outer picture once from the tag. RefreshTabImages rebuilds the inner
 * picture name from each entry's current positioning rule, so it must run again after those rules
 * change.
 */
using System.Collections.Generic;

using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;

namespace DalleTor.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Base of the rebar tabs. The tag is the base of both picture names; the inner picture adds
    /// the positioning rule of each rebar setting the tab edits, in order: NS, TL or BR.
    /// </summary>
    public abstract class RebarTabProviderBase : TreeViewTabProviderBase
    {
        protected RebarTabProviderBase(string tag, string displayName)
        {
            base.TAG = tag;
            base.DisplayName = displayName;
            // The outer picture is a full pack URI to the tag's side image and does not depend on
            // any setting.
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\" + tag + "Side.png";
        }

        protected abstract IEnumerable<RebarDimensioningSettings> EditedSettings(RebarSettings settings);

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // Example: the tag RebarParallelAndPerpendicular, with ParallelToViewPlane on
                // TopLeftRule and PerpendicularToViewPlane on BottomRight, gives
                // RebarParallelAndPerpendicularTLBR.png. The suffixes follow the order in which
                // EditedSettings returns the entries.
                string TabImageName = base.TAG;

                foreach (var rebarSettings in EditedSettings(settings.RebarSettings))
                {
                    if (rebarSettings.PositioningRule == RebarDimensionPositioningRules.TopLeftRule)
                        TabImageName += "TL";
                    else if (rebarSettings.PositioningRule == RebarDimensionPositioningRules.BottomRight)
                        TabImageName += "BR";
                    else
                        TabImageName += "NS";
                }

                TabImageName += ".png";

                // Unlike the outer picture, the inner one is set as a relative path.
                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }
    }

    public class RebarParallelAndPerpendicularTabProvider : RebarTabProviderBase
    {
        public RebarParallelAndPerpendicularTabProvider()
            : base("RebarParallelAndPerpendicular", "Common Dimensioning in Longitudinal View")
        {
        }

        protected override IEnumerable<RebarDimensioningSettings> EditedSettings(RebarSettings settings)
        {
            // Order matters here: the parallel rule's suffix comes before the perpendicular one in
            // the picture name.
            return new[] { settings.ParallelToViewPlane, settings.PerpendicularToViewPlane };
        }
    }

    public class RebarDimRulesTabProvider : RebarTabProviderBase
    {
        public RebarDimRulesTabProvider()
            : base("RebarDimRules", "Common Dimensioning in Cross Section View")
        {
        }

        protected override IEnumerable<RebarDimensioningSettings> EditedSettings(RebarSettings settings)
        {
            return new[] { settings.CommonDimensioningInView };
        }
    }

    public class RebarParallelBarSetsInViewTabProvider : RebarTabProviderBase
    {
        public RebarParallelBarSetsInViewTabProvider()
            : base("RebarParallelBarSetsInView", "Parallel Bar Sets in View")
        {
        }

        protected override IEnumerable<RebarDimensioningSettings> EditedSettings(RebarSettings settings)
        {
            return new[] { settings.ParallelBarSetsInView };
        }
    }

    public class RebarSingleBarInViewTabProvider : RebarTabProviderBase
    {
        public RebarSingleBarInViewTabProvider()
            : base("RebarSingleBarInView", "Single Bar in View")
        {
        }

        protected override IEnumerable<RebarDimensioningSettings> EditedSettings(RebarSettings settings)
        {
            return new[] { settings.SingleBarInView };
        }
    }
}
