/*
 * Loads and saves a user's configurations of type T as one XML list whose file name comes from T's
 * name. Loading falls back to a single configuration named "Default" when nothing is stored, and
 * it gives every loaded configuration a GUID if it lacks one before wrapping each in a
 * RepositoryItem. Save writes the wrapped items back to the same file.
 */
using System.Collections.Generic;
using System.Linq;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.Repository.Configuration;
using DalleTor.Repository.Repositories.Implementations;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration
{
    /// <summary>
    /// The part or sheathing configurations of the user, kept in one XML file per kind; with none
    /// kept, one default configuration.
    /// </summary>
    public class PartOrSheathingConfigurationVmRepository<T> : GenericRepository<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        public static string FileName
        {
            // For a type named X this gives "Xs.xml", so each kind of configuration has its own
            // file.
            get { return typeof(T).Name + "s.xml"; }
        }

        public static PartOrSheathingConfigurationVmRepository<T> GetRepository()
        {
            var stored = ApplicationData.DeserializeXml(typeof(List<T>), FileName, true) as List<T>;
            // A missing or empty stored list is treated the same, so the repository never starts
            // empty.
            if (stored == null || stored.Count == 0)
            {
                var configuration = new T();
                configuration.ConfigurationName = "Default";
                stored = [configuration];
            }

            // Shares the GUID rule with the single-configuration repository: an empty GUID is
            // replaced with a new one.
            stored.ForEach(ModifySingePartOrSheathingConfigurationVmRepository<T>.OnDeserializedFillNeededData);
            return new PartOrSheathingConfigurationVmRepository<T> { Configurations = stored.Select(x => new RepositoryItem<T>(x)).ToList() };
        }

        public override void Save()
        {
            // Writes the current items, including any added or removed since loading, over the
            // file that GetRepository reads.
            ApplicationData.SerializeXml(Configurations.Select(x => x.Item).ToList(), FileName);
        }
    }
}
