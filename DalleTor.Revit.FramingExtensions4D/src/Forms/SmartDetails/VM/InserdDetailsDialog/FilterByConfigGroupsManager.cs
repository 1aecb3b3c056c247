/*
 * Keeps the selected configuration group for the insert-details dialog and applies it in four
 * ways. It announces group changes on a Prism event, places a group combo box in the tree
 * configuration window, filters configurations by the group, and adds the group to new or
 * duplicated configurations. CurrentGroup is held by the base class, which receives the repository
 * and the starting group.
 */
using Ac.Mui;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using ComboBox = System.Windows.Controls.ComboBox;
using DalleTor.CommonControls.UI.TreeConfiguration;
using static DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers.FilterSmartDetailsTreeViewModelRepository;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.InserdDetailsDialog
{
    public class FilterByConfigGroupsManager : SmartDetailsFilterConfigurationsByGroupVmBase
    {
        private readonly IEventAggregator _eventAggregator;
        public FilterByConfigGroupsManager(ConfigurationsGroupRepositoryWithNoneAndNotAssigned groupsRepository, IEventAggregator eventAggregator,string currentGroup) : base(groupsRepository,currentGroup)
        {
            _eventAggregator = eventAggregator;
            // Listening to its own PropertyChanged turns each CurrentGroup change into a
            // SmartDetailsConfigurationGroupChangedEvent published with no payload. Subscribers
            // learn only that the group changed.
            PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if(propertyChangedEventArgs?.PropertyName== nameof(CurrentGroup))
            {
                _eventAggregator.GetEvent<SmartDetailsConfigurationGroupChangedEvent>().Publish();
            } 
        }

        /// <summary>
        /// The combo box binds to this object through DataContext and goes into the window's grid
        /// placed before the configurations. If building or adding it throws, the exception is
        /// swallowed and the window shows no group control.
        /// </summary>
        public void InserUiControls(DalleTor.CommonControls.UI.TreeConfiguration.TreeConfigMainWindow form)
        {
            try
            {
                var configGroupControl = new ConfigurationGroupCombobox()
                {
                    label = { Content = Localization.GetString("globalCaptionGroup") + ": "} ,
                    DataContext = this,
                };

                form.gridForCustomControlsBeforeConfigurations.Children.Add(configGroupControl);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the configurations that belong to the current group. If none match, it falls back
        /// to every predefined configuration; empty input gives an empty list.
        /// </summary>
        public List<SmartDetailsConfiguration> Filter(List<SmartDetailsConfiguration> configs)
        {
            var result = configs.Where(x => x.ConfigurationGroup.ContainsGroup(CurrentGroup));
            if (!result.Any())
            {
                result = configs.Where(x => x.IsPedefinedConfig);
            }

            return result.ToList();
        }
        /// <summary>
        /// New and duplicated configurations both receive the currently selected group through the
        /// same method.
        /// </summary>
        public void OnConfigurationDuplicated(SmartDetailsConfiguration duplicatedConfig)
        {
            AddCurrentGroupToConfigGroups(duplicatedConfig);
        }
        public void OnCreateNewConfiguration(SmartDetailsConfiguration newConfig)
        {
            AddCurrentGroupToConfigGroups(newConfig);
        }

        /// <summary>
        /// Does nothing when the configuration, its group or its group list is null, when the
        /// current group is already listed (compared with IsEqualTo), or when the current group is
        /// not valid. Otherwise the group is appended once.
        /// </summary>
        public void AddCurrentGroupToConfigGroups(SmartDetailsConfiguration config)
        {
            if (!(config?.ConfigurationGroup?.Groups is null))
            {
                if (!(config.ConfigurationGroup.Groups.Any(x=>x.IsEqualTo(CurrentGroup))))
                {
                    if (CurrentGroup.IsValidConfigurationGroup())
                    {
                        config.ConfigurationGroup.Groups.Add(CurrentGroup);
                    }
                }
            }
        }
    }
}
