using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails
{
    /// <summary>
    /// One Smart Details configuration: the category it details, its rule groups (one tree node
    /// each, one tab per rule), the order of the nodes and the groups it belongs to.
    /// </summary>
    public class SmartDetailsConfiguration : INotifyPropertyChanged
    {
        /// <summary>
        /// Rules a new configuration holds in each group.
        /// </summary>
        private const int DefaultRulesCount = 4;

        public event PropertyChangedEventHandler PropertyChanged;

        private string _elementCategory = "";

        /// <summary>
        /// The name of the detailed elements' BuiltInCategory, e.g. "OST_StructuralFraming".
        /// </summary>
        public string ElementCategory
        {
            get => _elementCategory;
            set
            {
                _elementCategory = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ElementCategory)));
            }
        }

        public bool IsPedefinedConfig { get; set; }

        public ConfigurationGroups ConfigurationGroup { get; set; } = new ConfigurationGroups();

        /// <summary>
        /// The order of the tree nodes.
        /// </summary>
        public List<SmartDetailsTreeNodeType> PlacementOrder { get; set; } =
            Enum.GetValues(typeof(SmartDetailsTreeNodeType)).Cast<SmartDetailsTreeNodeType>().ToList();

        public List<LineBasedRule> HorizontalLineSideRules { get; set; } = CreateRules<LineBasedRule>();
        public List<LineBasedRule> LineEndRules { get; set; } = CreateRules<LineBasedRule>();
        public List<LineBasedRule> LineHeightRules { get; set; } = CreateRules<LineBasedRule>();
        public List<LineTopBottomBasedCopy> LineHeightRulesCopy { get; set; } =
            [new LineTopBottomBasedCopy(), new LineTopBottomBasedCopy2(), new LineTopBottomBasedCopy3(), new LineTopBottomBasedCopy4()];
        public List<LineBasedRule> VerticalLineSideRules { get; set; } = CreateRules<LineBasedRule>();
        public List<PointBasedRule> PointSideRules { get; set; } = CreateRules<PointBasedRule>();
        public List<PointBasedRule> PointEndRules { get; set; } = CreateRules<PointBasedRule>();

        /// <summary>
        /// The height rules, the MEP split rules (IsSplitRule) among them.
        /// </summary>
        public List<PointBasedRule> PointHeightRules { get; set; } =
            CreateRules<PointBasedRule>().Concat(CreateRules<PointBasedRule>().Select(x => { x.IsSplitRule = true; return x; })).ToList();

        private static List<T> CreateRules<T>() where T : SDRule, new()
        {
            return Enumerable.Range(0, DefaultRulesCount).Select(x => new T()).ToList();
        }

        public List<LineBasedRule> GetHorizontalLineSideRules()
        {
            return HorizontalLineSideRules;
        }

        public List<LineBasedRule> GetLineEndRules()
        {
            return LineEndRules;
        }

        public List<LineBasedRule> GetLineHeightRules()
        {
            return LineHeightRules;
        }

        public List<LineTopBottomBasedCopy> GetLineHeightRulesCopy()
        {
            return LineHeightRulesCopy;
        }

        public List<LineBasedRule> GetVerticalLineSideRules()
        {
            return VerticalLineSideRules;
        }

        public List<PointBasedRule> GetPointSideRules()
        {
            return PointSideRules;
        }

        public List<PointBasedRule> GetPointEndRules()
        {
            return PointEndRules;
        }

        /// <summary>
        /// (false, false) gives the ordinary height rules, (true, true) the split rules only, (true,
        /// false) both.
        /// </summary>
        public List<PointBasedRule> GetPointHeightRules(bool includeSplitRules, bool onlySplitRules)
        {
            return PointHeightRules.Where(x => x.IsSplitRule ? includeSplitRules : !onlySplitRules).ToList();
        }
    }
}
