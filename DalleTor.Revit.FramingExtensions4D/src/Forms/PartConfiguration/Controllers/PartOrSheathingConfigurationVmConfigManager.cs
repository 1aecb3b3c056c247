/*
 * Drives a tree configuration window over a repository. A combo box added to the form lists the
 * repository's items. Choosing one replaces the current item, drops the cached tree view model and
 * rebinds the form with a new one built lazily by GetCurentConfigVM. When the form closes with a
 * true DialogResult, the whole repository is saved, covering every item, not only the shown one.
 */
using System.Linq;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.CommonControls.UI.TreeConfiguration;
using DalleTor.Repository.Configuration;
using DalleTor.Repository.Repositories.Implementations;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Controllers
{
    /// <summary>
    /// Lists the repository's configurations in the window, shows the chosen one's tree and,
    /// when the window is closed with OK, saves the repository.
    /// </summary>
    public class PartOrSheathingConfigurationVmConfigManager<T> : ITreeConfigManager<PartOrSheathingConfigurationTreeWindowVM<T>>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        /// <summary>
        /// The lazily built view model of CurrentConfig. It is reset to null on each selection so
        /// that the next GetCurentConfigVM builds one for the new item.
        /// </summary>
        private PartOrSheathingConfigurationTreeWindowVM<T> _currentConfigVm;

        /// <param name="configurationName">The configuration shown first; with no such one, the first</param>
        public PartOrSheathingConfigurationVmConfigManager(TreeConfigMainWindow form, Document doc, GenericRepository<T> repository, string configurationName)
        {
            // With no name match the first item is used. An empty repository leaves CurrentConfig
            // null.
            CurrentConfig = repository.Configurations.FirstOrDefault(x => x.Item.ConfigurationName == configurationName) ?? repository.Configurations.FirstOrDefault();

            var configurations = new ComboBox { ItemsSource = repository.Configurations, DisplayMemberPath = "Item.ConfigurationName", SelectedItem = CurrentConfig };
            configurations.SelectionChanged += (sender, args) =>
            {
                CurrentConfig = (RepositoryItem<T>)configurations.SelectedItem;
                _currentConfigVm = null;
                // The cache was cleared first, so this builds and binds a view model for the newly
                // chosen item.
                form.BindCurrentConfig(GetCurentConfigVM());
            };
            form.gridForCustomControlsBeforeConfigurations.Children.Add(configurations);
            form.Closed += (sender, args) =>
            {
                // Closing any other way, including with a null DialogResult, discards nothing in
                // memory but writes nothing to the repository.
                if (form.DialogResult == true)
                    repository.Save();
            };
        }

        public RepositoryItem<T> CurrentConfig { get; private set; }

        public PartOrSheathingConfigurationTreeWindowVM<T> GetCurentConfigVM()
        {
            // A null CurrentConfig passes a null configuration to the view model.
            return _currentConfigVm ??= new PartOrSheathingConfigurationTreeWindowVM<T>(CurrentConfig?.Item);
        }
    }

    /// <summary>
    /// Edits the first configuration of its repository, which keeps its edits to itself.
    /// </summary>
    public class SinglePartOrSheathingConfigurationVmConfigManager<T> : PartOrSheathingConfigurationVmConfigManager<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        /// <summary>
        /// Adds nothing to the base: the repository it is given decides what is listed and what
        /// Save does.
        /// </summary>
        public SinglePartOrSheathingConfigurationVmConfigManager(TreeConfigMainWindow form, Document doc, GenericRepository<T> repository, string configurationName)
            : base(form, doc, repository, configurationName)
        {
        }
    }
}
