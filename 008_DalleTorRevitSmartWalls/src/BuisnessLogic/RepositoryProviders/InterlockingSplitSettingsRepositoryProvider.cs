using System.Collections.Generic;
using Ac.Mui;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Utilities.AppDomainUtils;
using Prism.Events;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders
{
    /// <summary>
    /// The stored interlock configurations, kept per user in one XML file.
    /// </summary>
    public class InterlockingSplitSettingsRepositoryProvider
    {
        public const string FileName = "InterlockingSplitSettings.xml";

        public RepositoryManager<WallEndInterlockConfiguration> Provide(IEventAggregator eventAggregator)
        {
            return new RepositoryManager<WallEndInterlockConfiguration>(eventAggregator, Load, Save, CreateDefault);
        }

        /// <summary>
        /// The stored configurations; null when none are stored.
        /// </summary>
        public List<WallEndInterlockConfiguration> Load()
        {
            return ApplicationData.DeserializeXml(typeof(List<WallEndInterlockConfiguration>), FileName, true) as List<WallEndInterlockConfiguration>;
        }

        public void Save(List<WallEndInterlockConfiguration> configurations)
        {
            ApplicationData.SerializeXml(configurations, FileName);
        }

        public WallEndInterlockConfiguration CreateDefault()
        {
            return new WallEndInterlockConfiguration
            {
                Name = Localization.GetString("labelDefaultConfiguration", "Default"),
                InterlockSettings = new EndInterlockSettings
                {
                    TopToothHeight = 300 / 304.8,
                    TopToothLength = 300 / 304.8,
                    VerticalGap = 2 / 304.8,
                    HorizontalGap = 2 / 304.8,
                    Type = InterlockType.Equal
                }
            };
        }

        /// <summary>
        /// The configuration the settings open with: the first stored one, or the default one.
        /// </summary>
        public WallEndInterlockConfiguration GetCurrentConfiguration()
        {
            List<WallEndInterlockConfiguration> stored = Load();
            return stored != null && stored.Count > 0 ? stored[0] : CreateDefault();
        }
    }
}
