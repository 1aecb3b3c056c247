using System;
using System.Collections.Generic;
using System.Linq;

namespace DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Which nodes and tabs the CNC marking tree shows, for the tool that opens it.
    /// </summary>
    public class MarkingConfigUISettings
    {
        public bool AddFrameNamingNode { get; set; }
        public bool AddPlatesMarkingNode { get; set; }
        public bool AddStudsMarkingNode { get; set; }
        public bool AddCltPanelsMarkingNode { get; set; }
        public bool AddDetailsNode { get; set; }
        public bool AddFiltersNode { get; set; }

        public FrameMarkingTabsUiSettings FrameMarkingTabs { get; set; }

        public Dictionary<MarkingUiCategory, MemberMarkingTabsUiSettings> MemberMarkingTabs { get; set; } = new Dictionary<MarkingUiCategory, MemberMarkingTabsUiSettings>();

        public FilteringTabsUiSettings FilteringTabs { get; set; } = new FilteringTabsUiSettings();

        /// <summary>
        /// What the tabs of each category show; each node hands its category's settings to its tabs.
        /// </summary>
        public Dictionary<MarkingUiCategory, MarkingTabsUiSettings> TabsUiSettings { get; set; } =
            Enum.GetValues(typeof(MarkingUiCategory)).Cast<MarkingUiCategory>().ToDictionary(x => x, x => new MarkingTabsUiSettings());

        /// <summary>
        /// Lets the tool replace the configuration the window edits.
        /// </summary>
        public Func<MarkingConfigVM, MarkingConfigVM> ManageConfigBySaw { get; set; }

        /// <summary>
        /// Whether any member kind marks by parameters.
        /// </summary>
        public bool UseNamingRuleByParameterForMark()
        {
            return MemberMarkingTabs.Values.Any(x => x != null && x.UseNamingRuleByParameterForMark);
        }
    }

    public class FrameMarkingTabsUiSettings
    {
        public bool AddBundleNamingTab { get; set; }
        public bool AddComponentPanelNamingTab { get; set; }
        public string ComponentPanelNamingTabCaption { get; set; }
    }

    public class MemberMarkingTabsUiSettings
    {
        public bool AddCommonSettingsTab { get; set; }
        public bool AddMemberMarkingTab { get; set; }
        public bool UseNamingRuleByParameterForMark { get; set; }
        public string MemberMarkTabCaption { get; set; }
        public bool AddMaterialTab { get; set; }
        public bool AddMemberTypeNameTab { get; set; }
        public bool AddMemberTypeIdNameTab { get; set; }
        public bool AddMaterialSpeciesNameTab { get; set; }
        public bool AddModuleMarkingTab { get; set; }
        public bool AddPrintElementPositionMakingTab { get; set; }
        public bool UseNamingRuleByParameterForPositionMark { get; set; }
        public bool AddAnnotationTab { get; set; }
    }

    public class FilteringTabsUiSettings
    {
        public bool AddStructuralFramingTab { get; set; }
        public bool AddCltPanelsTab { get; set; }
        public bool AddPartsTab { get; set; }
    }

    /// <summary>
    /// What the marking tabs of one category show.
    /// </summary>
    public class MarkingTabsUiSettings
    {
    }
}
