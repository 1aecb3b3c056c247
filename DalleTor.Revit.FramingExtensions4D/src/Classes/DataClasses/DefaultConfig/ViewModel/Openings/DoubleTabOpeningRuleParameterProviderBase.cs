/*
 * A rule-parameter row with its own observable list of nested rule parameters. It passes null to
 * the base constructor, and the list is created once and never replaced.
 */
using DalleTor.Revit.FramingExtensions4D.Forms.RP;
using DalleTor.Wpf.Extensions.ObservableCollections;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings
{
    /// <summary>
    /// A settings row whose settings may hold further rows.
    /// </summary>
    public class DoubleTabOpeningRuleParameterProviderBase : RuleParameterProviderBase
    {
        public DoubleTabOpeningRuleParameterProviderBase() : base(null)
        {
        }

        public ObservableCollectionEx<RuleParameterExtended> RuleParameters { get; } = new ObservableCollectionEx<RuleParameterExtended>();
    }
}
