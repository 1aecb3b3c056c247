using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM
{
    /// <summary>
    /// The group the configurations are filtered by, chosen among the repository's groups; a group
    /// id the repository does not know chooses the first one.
    /// </summary>
    public class SmartDetailsFilterConfigurationsByGroupVmBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public SmartDetailsFilterConfigurationsByGroupVmBase(ConfigurationsGroupRepositoryWithNoneAndNotAssigned groupsRepository, string currentGroup)
        {
            AvailableGroups = groupsRepository.GetAll();
            _currentGroup = AvailableGroups.FirstOrDefault(x => x.Id == currentGroup) ?? AvailableGroups.First();
        }

        public List<ConfigurationGroupItem> AvailableGroups { get; }

        private ConfigurationGroupItem _currentGroup;

        public ConfigurationGroupItem CurrentGroup
        {
            get => _currentGroup;
            set
            {
                _currentGroup = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentGroup)));
            }
        }
    }
}
