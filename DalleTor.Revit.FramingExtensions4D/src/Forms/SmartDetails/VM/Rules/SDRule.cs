using System.Xml.Serialization;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    /// <summary>
    /// One Smart Details rule: one "Detail Priority" tab of a rule group.
    /// </summary>
    [XmlInclude(typeof(LineBasedRule))]
    [XmlInclude(typeof(PointBasedRule))]
    public class SDRule
    {
        public int SelectedTreeNodeIndex { get; set; }

        /// <summary>
        /// The rule's place among the tabs of its group; the tree window sets it when it builds the tabs.
        /// </summary>
        public int SelectedTabIndex { get; set; }

        public string RuleName { get; set; }

        public string BaseImage { get; set; }

        /// <summary>
        /// Set on the point height rules that split MEP elements.
        /// </summary>
        public bool IsSplitRule { get; set; }

        public DetailSettings DetailSettings { get; set; } = new DetailSettings();

        public ConnectionTypeSettings ConnTypeSettings { get; set; } = new ConnectionTypeSettings();
    }

    public class DetailSettings
    {
        /// <summary>
        /// Whether the rule inserts details at all.
        /// </summary>
        public bool InsertDetails { get; set; }
    }

    public class ConnectionTypeSettings
    {
        public bool IsEnabledMaximalGap { get; set; } = true;

        public bool EnabledGroupBox { get; set; }
    }
}
