using System.Collections.Generic;
using Ac.Mui;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.SplitExtentions.Settings;
using DalleTor.Utilities.AppDomainUtils;
using Prism.Events;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders
{
    /// <summary>
    /// The stored configurations of the horizontal split by spacing, kept per user in one XML file.
    /// </summary>
    public class HorizontalSplitSettingsBySpacingRepositoryProvider
    {
        public const string FileName = "HorizontalSplitSettingsBySpacing.xml";

        public RepositoryManager<SplitBySpacingSettings> Provide(IEventAggregator eventAggregator)
        {
            return new RepositoryManager<SplitBySpacingSettings>(eventAggregator, Load, Save, CreateDefault);
        }

        /// <summary>
        /// The stored configurations; null when none are stored.
        /// </summary>
        public List<SplitBySpacingSettings> Load()
        {
            return ApplicationData.DeserializeXml(typeof(List<SplitBySpacingSettings>), FileName, true) as List<SplitBySpacingSettings>;
        }

        public void Save(List<SplitBySpacingSettings> configurations)
        {
            ApplicationData.SerializeXml(configurations, FileName);
        }

        public SplitBySpacingSettings CreateDefault()
        {
            return new SplitBySpacingSettings
            {
                Name = Localization.GetString("labelDefaultConfiguration", "Default"),
                PanelSize = 3000 / 304.8,
            };
        }
    }
}
