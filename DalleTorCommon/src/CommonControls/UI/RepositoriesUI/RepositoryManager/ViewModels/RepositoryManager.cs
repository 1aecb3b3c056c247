using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Events;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Interfaces;
using DalleTor.Wpf.Extensions.Base;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels
{
    /// <summary>
    /// Keeps the named configurations of T: a non-savable default one first, then the stored
    /// ones, and the current one. Making a configuration current publishes RepositoryChangedEvent.
    /// The save, save-as and rename commands only publish the matching "invoked" event; the
    /// settings view model answers with the edited configuration in RepositorySaveEvent,
    /// RepositorySaveAsEvent or RepositoryRenameEvent, which this manager stores. Storage is done
    /// by the delegates the caller hands in; after each change the list is rebuilt from what was
    /// stored.
    /// </summary>
    public class RepositoryManager<T> : ViewModelBaseWithUIValidation where T : class, IRepositoryConfiguration
    {
        #region Fields and Properties

        /// <summary>
        /// GUID of the default configuration, which is never stored
        /// </summary>
        public static readonly Guid NonSavableConfigurationGuid = Guid.Empty;

        private readonly IEventAggregator _eventAggregator;
        private readonly Func<List<T>> _load;
        private readonly Action<List<T>> _save;
        private readonly Func<T> _createDefault;

        private RepositoryItem<T> _currentConfig;
        private string _configurationName;

        /// <summary>
        /// Gets the default configuration followed by the stored ones
        /// </summary>
        public ObservableCollection<RepositoryItem<T>> Configurations { get; } = new ObservableCollection<RepositoryItem<T>>();

        /// <summary>
        /// Gets or sets the current configuration; setting another one publishes it in
        /// RepositoryChangedEvent and puts its name into ConfigurationName.
        /// </summary>
        public RepositoryItem<T> CurrentConfig
        {
            get { return _currentConfig; }
            set
            {
                if (SetProperty(ref _currentConfig, value, nameof(CurrentConfig)) && value != null)
                {
                    ConfigurationName = value.Item.Name;
                    _eventAggregator.GetEvent<RepositoryChangedEvent<T>>().Publish(value.Item);
                    CanExecute();
                }
            }
        }

        /// <summary>
        /// Gets or sets the name that save-as and rename give the configuration
        /// </summary>
        public string ConfigurationName
        {
            get { return _configurationName; }
            set
            {
                SetProperty(ref _configurationName, value, nameof(ConfigurationName));
                CanExecute();
            }
        }

        public RelayCommand SaveCommand { get; private set; }
        public RelayCommand SaveAsCommand { get; private set; }
        public RelayCommand RenameCommand { get; private set; }

        #endregion Fields and Properties

        #region Constructors

        /// <param name="eventAggregator">Aggregator shared with the settings view model</param>
        /// <param name="load">Reads the stored configurations; may return null when none are stored</param>
        /// <param name="save">Stores the given configurations in place of all stored ones</param>
        /// <param name="createDefault">Creates the default configuration, with its name</param>
        public RepositoryManager(IEventAggregator eventAggregator, Func<List<T>> load, Action<List<T>> save, Func<T> createDefault)
        {
            _eventAggregator = eventAggregator;
            _load = load;
            _save = save;
            _createDefault = createDefault;

            SaveCommand = new RelayCommand(o => _eventAggregator.GetEvent<RepositorySaveInvokedEvent>().Publish(),
                o => !UiErrors.Any() && IsCurrentSavable());
            SaveAsCommand = new RelayCommand(o => _eventAggregator.GetEvent<RepositorySaveAsInvokedEvent>().Publish(),
                o => !UiErrors.Any() && HasConfigurationName());
            RenameCommand = new RelayCommand(o => _eventAggregator.GetEvent<RepositoryRenameInvokedEvent>().Publish(),
                o => !UiErrors.Any() && IsCurrentSavable() && HasConfigurationName());

            _eventAggregator.GetEvent<RepositorySaveEvent<T>>().Subscribe(Save);
            _eventAggregator.GetEvent<RepositorySaveAsEvent<T>>().Subscribe(SaveAs);
            _eventAggregator.GetEvent<RepositoryRenameEvent<T>>().Subscribe(Rename);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Reads the stored configurations and makes the first one current, or the default one if
        /// none are stored.
        /// </summary>
        public async Task Init()
        {
            List<T> stored = await Task.Run(() => LoadStored());

            Fill(stored, stored.Count > 0 ? stored[0].GUID : NonSavableConfigurationGuid);
        }

        /// <summary>
        /// Makes the commands ask CanExecute again, e.g. after UiErrors changed.
        /// </summary>
        public void CanExecute()
        {
            SaveCommand.OnCanExecuteChanged();
            SaveAsCommand.OnCanExecuteChanged();
            RenameCommand.OnCanExecuteChanged();
        }

        /// <summary>
        /// Stores the configuration over the stored one with the same GUID. The default
        /// configuration is not stored.
        /// </summary>
        private void Save(T config)
        {
            if (config.GUID == NonSavableConfigurationGuid)
            {
                return;
            }

            List<T> stored = LoadStored();
            int index = stored.FindIndex(c => c.GUID == config.GUID);
            if (index < 0)
            {
                stored.Add(config);
            }
            else
            {
                stored[index] = config;
            }

            Store(stored, config.GUID);
        }

        /// <summary>
        /// Stores the configuration as a new one named ConfigurationName. The configuration it was
        /// edited from is read back from storage unchanged.
        /// </summary>
        private void SaveAs(T config)
        {
            List<T> stored = LoadStored();
            config.GUID = Guid.NewGuid();
            config.Name = ConfigurationName;
            stored.Add(config);

            Store(stored, config.GUID);
        }

        /// <summary>
        /// Stores the configuration under the name ConfigurationName.
        /// </summary>
        private void Rename(T config)
        {
            if (config.GUID == NonSavableConfigurationGuid)
            {
                return;
            }

            config.Name = ConfigurationName;
            Save(config);
        }

        private bool IsCurrentSavable()
        {
            return CurrentConfig != null && CurrentConfig.Item.GUID != NonSavableConfigurationGuid;
        }

        private bool HasConfigurationName()
        {
            return !string.IsNullOrWhiteSpace(ConfigurationName);
        }

        private List<T> LoadStored()
        {
            return _load() ?? new List<T>();
        }

        private void Store(List<T> stored, Guid currentGuid)
        {
            _save(stored);
            Fill(stored, currentGuid);
        }

        /// <summary>
        /// Rebuilds the list from a new default configuration and the stored ones, and makes the
        /// one with the GUID current.
        /// </summary>
        private void Fill(List<T> stored, Guid currentGuid)
        {
            T defaultConfig = _createDefault();
            defaultConfig.GUID = NonSavableConfigurationGuid;

            Configurations.Clear();
            Configurations.Add(new RepositoryItem<T>(defaultConfig));
            foreach (T config in stored)
            {
                Configurations.Add(new RepositoryItem<T>(config));
            }

            CurrentConfig = Configurations.First(item => item.Item.GUID == currentGuid);
        }

        #endregion Methods
    }
}
