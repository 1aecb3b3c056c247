using System.Xml.Serialization;
using DalleTor.BimCore.Models.NamingPartInfo;
using DalleTor.CommonControls.UI.ItemsSelection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules
{
    /// <summary>
    /// How a frame is named: its job name, bundle name and component (panel) name, each made of
    /// parameter values.
    /// </summary>
    public class CNCMarkingRuleByParameters
    {
        public NamingRuleByParameter FrameNamingRule { get; set; }
        public NamingRuleByParameter MarkNamingRule { get; set; }
        public NamingRuleByParameter ComponentNamingRule { get; set; }

        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> FrameNamingRuleVM { get; set; }
        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> MarkNamingRuleVM { get; set; }
        [XmlIgnore] public ListViewItemSelectionViewModel<NamingPartParamInfo> ComponentNamingRuleVM { get; set; }

        /// <summary>
        /// Frame rules with the three naming rules, still empty: the tree window picks their
        /// default parts.
        /// </summary>
        public static CNCMarkingRuleByParameters CreateDefaultFrameNamigConfiguration()
        {
            return new CNCMarkingRuleByParameters
                {
                    FrameNamingRule = new NamingRuleByParameter(),
                    MarkNamingRule = new NamingRuleByParameter(),
                    ComponentNamingRule = new NamingRuleByParameter()
                };
        }
    }
}
