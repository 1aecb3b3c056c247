using System.Collections.Generic;
using System.Xml.Serialization;
using DalleTor.BimCore.Models.NamingPartInfo;
using DalleTor.CommonControls.UI.ItemsSelection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules
{
    /// <summary>
    /// How the members of one kind (plates, studs, CLT panels, wooden details) are marked: the
    /// label sides and the naming rules of each label. Each rule's view model is the editor the
    /// tree window binds; the rule is what is saved.
    /// </summary>
    public class CNCMarkingRule
    {
        public CommonNamingRule CommonNamingRule { get; set; } = new CommonNamingRule();

        public NamingRuleByParameter MarkLabelNamingRule { get; set; }
        public NamingRuleByParameter MaterialNamingRule { get; set; }
        public NamingRuleByParameter MemberTypeNamingRule { get; set; }
        public NamingRuleByParameter MemberTypeIdNamingRule { get; set; }
        public NamingRuleByParameter MemberMaterialSpeciesNamingRule { get; set; }
        public NamingRuleByParameter PositionMarkNamingRule { get; set; }

        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> MarkLabelNamingRuleVM { get; set; }
        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> MaterialNamingRuleVM { get; set; }
        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> MemberTypeNamingRuleVM { get; set; }
        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> MemberTypeIdNamingRuleVM { get; set; }
        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> MemberMaterialSpeciesNamingRuleVM { get; set; }
        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> PositionMarkNamingRuleVM { get; set; }
    }

    public class CommonNamingRule
    {
        /// <summary>
        /// The sides of a member its mark label is printed on.
        /// </summary>
        public List<LayoutMarkingSideEnum> MarkLabelSides { get; set; } = new List<LayoutMarkingSideEnum>();
    }
}
