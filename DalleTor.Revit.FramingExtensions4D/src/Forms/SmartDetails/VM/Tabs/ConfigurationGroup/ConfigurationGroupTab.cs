using Ac.Mui;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs.ConfigurationGroup
{
    /// <summary>
    /// The tab where a configuration's groups are chosen; its Data is a ConfigurationGroupVm.
    /// </summary>
    public class ConfigurationGroupTab : TreeViewTabProviderBase
    {
        public ConfigurationGroupTab()
        {
            TAG = "ConfigurationGroupTab";
            DisplayName = Localization.GetString("globalCaptionConfigurationGroup");
        }
    }
}
