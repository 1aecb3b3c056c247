using System.Windows.Controls;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    /// <summary>
    /// The group to filter the configurations by; its DataContext is a
    /// SmartDetailsFilterConfigurationsByGroupVmBase.
    /// </summary>
    public partial class ConfigurationGroupCombobox : UserControl
    {
        public ConfigurationGroupCombobox()
        {
            InitializeComponent();
        }
    }
}
