using System.Collections.Generic;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Interfaces;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.Utilities.AppDomainUtils;
using Prism.Events;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders
{
    /// <summary>
    /// Stored configurations, kept per user in one XML file.
    /// </summary>
    public abstract class XmlRepositoryProvider<T> where T : class, IRepositoryConfiguration
    {
        private readonly string _fileName;

        protected XmlRepositoryProvider(string fileName)
        {
            _fileName = fileName;
        }

        public RepositoryManager<T> Provide(IEventAggregator eventAggregator)
        {
            return new RepositoryManager<T>(eventAggregator, Load, Save, CreateDefault);
        }

        /// <summary>
        /// The stored configurations; null when none are stored.
        /// </summary>
        public List<T> Load()
        {
            return ApplicationData.DeserializeXml(typeof(List<T>), _fileName, true) as List<T>;
        }

        public void Save(List<T> configurations)
        {
            ApplicationData.SerializeXml(configurations, _fileName);
        }

        /// <summary>
        /// The configuration the tools use: the first stored one, or the default one.
        /// </summary>
        public T GetCurrentConfiguration()
        {
            List<T> stored = Load();
            return stored != null && stored.Count > 0 ? stored[0] : CreateDefault();
        }

        public abstract T CreateDefault();
    }
}
