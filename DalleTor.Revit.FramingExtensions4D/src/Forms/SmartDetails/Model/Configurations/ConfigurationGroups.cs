using System.Collections.Generic;
using System.Linq;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    /// <summary>
    /// The configuration groups one Smart Details configuration belongs to.
    /// </summary>
    public class ConfigurationGroups
    {
        public List<ConfigurationGroupItem> Groups { get; set; } = new List<ConfigurationGroupItem>();

        /// <summary>
        /// The "not assigned" item stands for a configuration in no valid group.
        /// </summary>
        public bool ContainsGroup(ConfigurationGroupItem group)
        {
            if (group is null)
            {
                return false;
            }

            return group.IsValidConfigurationGroup()
                ? Groups.Contains(group)
                : !Groups.Any(x => x.IsValidConfigurationGroup());
        }
    }
}
