using System;
using System.Collections.Generic;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    /// <summary>
    /// The configuration groups the user made, kept per user in one XML file.
    /// </summary>
    public class ConfigurationsGroupRepository
    {
        public const string FileName = "SmartDetailsConfigurationGroups.xml";

        private static ConfigurationsGroupRepository _repository;

        private readonly List<ConfigurationGroupItem> _groups;

        private ConfigurationsGroupRepository()
        {
            _groups = ApplicationData.DeserializeXml(typeof(List<ConfigurationGroupItem>), FileName, true) as List<ConfigurationGroupItem>
                ?? new List<ConfigurationGroupItem>();
        }

        /// <summary>
        /// The one repository, read from the file on first use.
        /// </summary>
        public static ConfigurationsGroupRepository GetRepository()
        {
            return _repository ??= new ConfigurationsGroupRepository();
        }

        public List<ConfigurationGroupItem> GetAll()
        {
            return new List<ConfigurationGroupItem>(_groups);
        }

        /// <summary>
        /// Adds a group with a new id and saves the groups.
        /// </summary>
        public ConfigurationGroupItem Add(string name)
        {
            var group = new ConfigurationGroupItem(Guid.NewGuid().ToString(), name);
            _groups.Add(group);
            ApplicationData.SerializeXml(_groups, FileName);
            return group;
        }
    }
}
