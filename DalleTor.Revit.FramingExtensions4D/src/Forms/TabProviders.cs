/*
 * Defines one tab provider per settings tab, each deriving from TreeViewTabProviderBase. The
 * constructor sets the tab's TAG, caption and side image as a pack URI. RefreshTabImages then
 * reads a SmartAssembliesSettingsVM and builds an inner image file name from a base name plus one
 * letter code per active option, always in a fixed order, ending in .png. The result goes into
 * TabInnerImage as a path relative to Resources\Images\SM\Tabs, so every combination of codes the
 * method can produce needs a matching file there. Any exception during the build, such as null
 * settings, is caught and discarded, and TabInnerImage keeps its previous value.
 */
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using System.Text;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;


namespace DalleTor.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Tab for standard cuts, whose inner image shows the positioning rule and how cuts are joined.
    /// </summary>
    public class StandartCutsTabProvider : TreeViewTabProviderBase
    {
        public StandartCutsTabProvider()
            : base()
        {
            base.TAG = "StandartCuts";
            base.DisplayName = "StandardCuts";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\StandartCutsSide.png";
        }

        /// <summary>
        /// Builds the name in a set order: base name, then the positioning-rule code, then the join
        /// code, then the extension. Each call starts again from the base name, so codes never pile
        /// up over repeated calls.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "StandartCuts";
                
                // Only TopLeftRule (TL) and NoRule (NS) add a suffix. Any other rule adds none.
                if (settings.PositioningRule == Forms.SmartAssemblies.DimensionPositioningRules.TopLeftRule)
                    TabImageName += "TL"; 
                else if (settings.PositioningRule == Forms.SmartAssemblies.DimensionPositioningRules.NoRule)
                    TabImageName += "NS";

                // The combined flag wins over JoinStandartCuts, so having both set gives JALL,
                // never JJALL. For example, TopLeftRule with both joins gives
                // StandartCutsTLJALL.png.
                if(settings.JoinStandartAndNonStandartCuts)
                    TabImageName += "JALL";
                else if(settings.JoinStandartCuts)
                    TabImageName += "J";

                // The extension goes on only after every code, so any new code must be appended
                // above this line.
                TabImageName += ".png";
                                                                           
                // Unlike the side image, this is a relative path rather than a pack URI, and it
                // replaces whatever an earlier call set.
                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    /// <summary>
    /// Tab for openings, whose inner image encodes the positioning rule, line joining and the
    /// opening size threshold.
    /// </summary>
    public class OpeningsTabProvider : TreeViewTabProviderBase
    {
        public OpeningsTabProvider()
            : base()
        {
            base.TAG = "Openings";
            base.DisplayName = "Openings";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\OpeningsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "Openings";

                // Uses the same rule codes as the standard cuts tab: TL, NS, or nothing for any
                // other rule.
                if (settings.PositioningRule == Forms.SmartAssemblies.DimensionPositioningRules.TopLeftRule)
                    TabImageName += "TL";
                else if (settings.PositioningRule == Forms.SmartAssemblies.DimensionPositioningRules.NoRule)
                    TabImageName += "NS";

                // J comes after the rule code and before the DO/DC code, so the order of these
                // three blocks fixes the file name.
                if (settings.JoinOpeningsInOneLine)
                    TabImageName += "J";

                // The test is strictly greater than 4, so a value of exactly 4 gives DC. For
                // example, NoRule with joined lines and a threshold of 5 gives OpeningsNSJDO.png,
                // while a threshold of 4 gives OpeningsNSJDC.png.
                if (settings.CutIsOpeningIfBiggerThen > 4)
                    TabImageName += "DO";
                else
                    TabImageName += "DC";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    /// <summary>
    /// TAG is MESlitOnEquality, but the image names come from the JointDimensions base, not from
    /// TAG.
    /// </summary>
    public class MeSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public MeSlitOnEqualityTabProvider()
            : base()
        {
            base.TAG = "MESlitOnEquality";
            base.DisplayName = "Split Dimensions on Equality";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\JointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "JointDimensions";

                // Reads the nested MainElementSplitOnEquality object; if it is null, the access
                // throws and the catch keeps the old image. With splitting enabled the name is
                // JointDimensionsJ.png, otherwise JointDimensions.png.
                if (settings.MainElementSplitOnEquality.SplitDimensionsOnEquality)
                    TabImageName += "J";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    /// <summary>
    /// Follows the same scheme as the main element tab, but reads HostedSteelSplitOnEquality and
    /// uses the HDJointDimensions base name.
    /// </summary>
    public class HdSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public HdSlitOnEqualityTabProvider()
            : base()
        {
            base.TAG = "HDSlitOnEquality";
            base.DisplayName = "Split Dimensions on Equality";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\HDJointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "HDJointDimensions";

                if (settings.HostedSteelSplitOnEquality.SplitDimensionsOnEquality)
                    TabImageName += "J";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    /// <summary>
    /// Follows the same scheme, reading HostedConcreteSplitOnEquality with the HMJointDimensions
    /// base name.
    /// </summary>
    public class HmSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public HmSlitOnEqualityTabProvider()
            : base()
        {
            base.TAG = "HMSlitOnEquality";
            base.DisplayName = "Split Dimensions on Equality";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\HMJointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "HMJointDimensions";

                if (settings.HostedConcreteSplitOnEquality.SplitDimensionsOnEquality)
                    TabImageName += "J";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    public class RebarSplitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public RebarSplitOnEqualityTabProvider()
            : base()
        {
            base.TAG = "DimRebarsJointDimensions";
            base.DisplayName = "Split Dimensions on Equality";
            // The side image name is built from TAG, so TAG must be assigned before this line.
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\" + base.TAG + "Side.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // The inner image base also comes from TAG, so renaming TAG changes both file
                // names looked up; with splitting enabled this gives
                // DimRebarsJointDimensionsJ.png.
                string TabImageName = base.TAG;

                if (settings.RebarsSplitOnEquality.SplitDimensionsOnEquality)
                    TabImageName += "J";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    public class HdCommonDimensioningInViewTabProvider : TreeViewTabProviderBase
    {
        public HdCommonDimensioningInViewTabProvider()
            : base()
        {
            base.TAG = "HDCommonDimensioningInView";
            base.DisplayName = "Common Dimensioning In View";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\HDCommonDimensioningSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "HDCommonDimensioning";

                // Each visible view adds its letter in the fixed order F, S, B, which gives eight
                // possible names. Front and Back alone give HDCommonDimensioningFB.png, and none
                // gives HDCommonDimensioning.png.
                if (settings.VisibilitySteelDetails.Front)
                    TabImageName += "F";

                if (settings.VisibilitySteelDetails.Side)
                    TabImageName += "S";

                if (settings.VisibilitySteelDetails.Back)
                    TabImageName += "B";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    public class HdDimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public HdDimensioningRulesTabProvider()
            : base()
        {
            base.TAG = "HDDimensioningRules";
            base.DisplayName = "Dimensioning Rules";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\HDDimensioningRulesSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "HDDimensioningRules";

                // TL is appended unconditionally; PositioningRule is not read by this tab.
                TabImageName += "TL";
                

                // TD comes before SL, so both options give HDDimensioningRulesTLTDSL.png and
                // neither gives HDDimensioningRulesTL.png.
                if (settings.HostedOnlyTotalDimensionSteel)
                    TabImageName += "TD";

                if (settings.HostedLinesInGeometryArePrioritySteel)
                    TabImageName += "SL";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    public class HmCommonDimensioningInViewTabProvider : TreeViewTabProviderBase
    {
        public HmCommonDimensioningInViewTabProvider()
            : base()
        {
            // This TAG lacks the InView ending that the steel counterpart's TAG carries.
            base.TAG = "HMCommonDimensioning";
            base.DisplayName = "Common Dimensioning In View";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\HMCommonDimensioningSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "HMCommonDimensioning";

                // Uses the same F, S, B scheme as the steel tab, but driven by
                // VisibilityConcreteDetails.
                if (settings.VisibilityConcreteDetails.Front)
                    TabImageName += "F";

                if (settings.VisibilityConcreteDetails.Side)
                    TabImageName += "S";

                if (settings.VisibilityConcreteDetails.Back)
                    TabImageName += "B";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;
            }
            catch
            {

            }
        }

    }
    public class SmartDimensioningTabProvider : TreeViewTabProviderBase
    {
        public SmartDimensioningTabProvider()
            : base()
        {
            base.TAG = "SmartDimensioningTabTemplate";
            // The caption comes from a localized string lookup by key instead of a literal.
            base.DisplayName = Ac.Mui.Localization.GetString("globalCaptionSmartDimensions");
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\SmartDimensionsSide.png";
            // The inner image is set once here as a pack URI, because RefreshTabImages never
            // changes it.
            base.TabInnerImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\Tabs\\SmartDimensionsBottom.png";
        }

        /// <summary>
        /// The body is empty, so calling it has no effect and the constructor's inner image stays.
        /// </summary>
        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
         
        }

    }
    public class HmDimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public HmDimensioningRulesTabProvider()
            : base()
        {
            base.TAG = "HMDimensioningRules";
            base.DisplayName = "Dimensioning Rules";
            base.TabOutterImage = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Resources\\Images\\SM\\TabSide\\HMDimensioningRulesSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string TabImageName = "HMDimensioningRules";

                // TL is always added, as on the steel rules tab.
                TabImageName += "TL";
             
                // Only the TD code exists here, with no SL option, so the only possible names are
                // HMDimensioningRulesTL.png and HMDimensioningRulesTLTD.png.
                if (settings.HostedOnlyTotalDimensionConrete)
                    TabImageName += "TD";

                TabImageName += ".png";

                base.TabInnerImage = "..\\Resources\\Images\\SM\\Tabs\\" + TabImageName;

            }
            catch
            {

            }
        }

    }
}
