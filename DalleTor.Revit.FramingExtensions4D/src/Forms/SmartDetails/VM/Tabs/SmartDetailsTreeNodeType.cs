/*
 * Node kinds in the smart details tree: line and point rule groups plus a configuration group,
 * numbered 0 to 8.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public enum SmartDetailsTreeNodeType
    {
        HorizontalLineSideRules  = 0,
        LineEndRules = 1,
        LineHeightRules = 2,
        LineHeightRulesCopy = 3,
        VerticalLineSideRules = 4,
        PointSideRules = 5,
        PointEndRules = 6,
        PointHeightRules = 7,
        ConfigurationGroup = 8
    }
}
