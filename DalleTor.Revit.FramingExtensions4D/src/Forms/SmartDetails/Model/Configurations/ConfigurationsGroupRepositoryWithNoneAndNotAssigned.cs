using System.Collections.Generic;
using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    /// <summary>
    /// The groups to filter by: "None" (no group chosen, so the predefined configurations show),
    /// "Not assigned" (the configurations in no group), then the user's groups.
    /// </summary>
    public class ConfigurationsGroupRepositoryWithNoneAndNotAssigned
    {
        private readonly ConfigurationsGroupRepository _repository;

        public ConfigurationsGroupRepositoryWithNoneAndNotAssigned(ConfigurationsGroupRepository repository)
        {
            _repository = repository;
        }

        public static ConfigurationGroupItem GetNoneItem()
        {
            return new ConfigurationGroupItem("", Localization.GetString("labelNone"));
        }

        public List<ConfigurationGroupItem> GetAll()
        {
            var groups = new List<ConfigurationGroupItem> { GetNoneItem(), ConfigurationGroupItem.GetNotAssignedItem() };
            groups.AddRange(_repository.GetAll());
            return groups;
        }
    }
}
