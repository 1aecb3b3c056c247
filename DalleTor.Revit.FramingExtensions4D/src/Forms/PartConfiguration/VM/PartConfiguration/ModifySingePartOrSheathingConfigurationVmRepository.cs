using System;
using System.Collections.Generic;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.Repository.Configuration;
using DalleTor.Repository.Repositories.Implementations;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration
{
    /// <summary>
    /// The one configuration a part's split is modified with, first among the configurations it is
    /// shown with; nothing is saved to the user's file.
    /// </summary>
    public class ModifySingePartOrSheathingConfigurationVmRepository<T> : GenericRepository<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        private readonly RepositoryItem<T> _defaultConfig;

        public ModifySingePartOrSheathingConfigurationVmRepository(PartOrSheathingConfiguration partOrSheathingConfiguration)
        {
            _defaultConfig = new RepositoryItem<T>(partOrSheathingConfiguration.SheathingConfiguration as T ?? partOrSheathingConfiguration.PanelingConfiguration as T);
            Configurations = [_defaultConfig];
        }

        public List<RepositoryItem<T>> SetConfigurations
        {
            set => Configurations = value;
        }

        public RepositoryItem<T> GetDefaultConfig()
        {
            return _defaultConfig;
        }

        /// <summary>
        /// A configuration read from a file that had no GUID gets one.
        /// </summary>
        public static void OnDeserializedFillNeededData(T configuration)
        {
            if (configuration.GUID == Guid.Empty)
                configuration.GUID = Guid.NewGuid();
        }
    }
}
