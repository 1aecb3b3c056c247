/*
 * View model for editing a wall end interlock configuration held by a RepositoryManager and
 * connected to it through a Prism event aggregator. Save, save-as and rename requests from the
 * repository arrive as events, and the view model answers each one by publishing its current
 * configuration with the matching typed event. When the repository reports a new active
 * configuration, a fresh wrapper is built around its InterlockSettings. Error and property changes
 * on the wrapper then refresh the OK command and copy UiErrors into the repository. ViewLoaded
 * starts the repository's Init. OK saves through save-as for the non-savable configuration GUID
 * and through save otherwise, then closes the view.
 */
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Events;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Wpf.Extensions.Base;
using Prism.Events;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DalleTor.Revit.SmartWalls.UI.ViewModels.InterlockingViewModels
{
    public class WallEndInterlockViewModel : ViewModelBaseWithUIValidation
    {
        /// <summary>
        /// Becomes true once a configuration has been bound.
        /// </summary>
        private bool _proceedValidation;

        private IEventAggregator _eventAggregator;
        private WallEndInterlockConfiguration _currentConfig;
        private RepositoryManager<WallEndInterlockConfiguration> _repositoryVm;
        private DocumentContainer _docH;

        public bool ProceedValidation
        {
            get { return _proceedValidation; }
            set { SetProperty(ref _proceedValidation, value, nameof(ProceedValidation)); }
        }

        #region Commands

        public RelayCommand OkCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        #endregion

        #region Props

        private WallEndInterlockModelWrapper _wallInterlockSettingWrapper;

        public RepositoryManager<WallEndInterlockConfiguration> RepositoryVm
        {
            get { return _repositoryVm; }
            set { SetProperty(ref _repositoryVm, value, nameof(RepositoryVm)); }
        }

        public DocumentContainer DocH
        {
            get { return _docH; }
            set { SetProperty(ref _docH, value, nameof(DocH)); }
        }

        public WallEndInterlockModelWrapper WallInterlockSettingWrapper
        {
            get { return _wallInterlockSettingWrapper; }
            set { SetProperty(ref _wallInterlockSettingWrapper, value, nameof(WallInterlockSettingWrapper)); }
        }

        #endregion


        /// <summary>
        /// Subscriptions are set up here, so events published after construction reach this
        /// instance.
        /// </summary>
        public WallEndInterlockViewModel(IEventAggregator eventAggregator, DocumentContainer docH, RepositoryManager<WallEndInterlockConfiguration> repositoryVm)
        {

            _eventAggregator = eventAggregator;
            _docH = docH;

            _repositoryVm = repositoryVm;

            Initialize();
        }


        private void Initialize()
        {
            InitializeCommands();
            InitializeHandlers();
        }

        private void InitializeCommands()
        {
            OkCommand = new RelayCommand(ExecuteOkCommand, CanExecuteOkCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);
        }

        private void InitializeHandlers()
        {
            // Each repository request is answered with the matching typed event that carries
            // GetCurrentConfiguration().
            _eventAggregator.GetEvent<RepositorySaveInvokedEvent>().Subscribe(SaveConfig);
            _eventAggregator.GetEvent<RepositorySaveAsInvokedEvent>().Subscribe(SaveAsConfig);
            _eventAggregator.GetEvent<RepositoryRenameInvokedEvent>().Subscribe(RenameConfig);
            _eventAggregator.GetEvent<RepositoryChangedEvent<WallEndInterlockConfiguration>>().Subscribe(BindActiveConfig);

            // Clears the backing field directly, so no property change is raised.
            Close += (b) =>
            {
                _wallInterlockSettingWrapper = null;
            };

            // Any property change on this view model, including a replaced wrapper, re-evaluates
            // the OK command and the repository state.
            PropertyChanged += (s, e) =>
            {
                WallInterlockSettingCheckForErrors();
            };


        }

        /// <summary>
        /// Awaits the repository's Init when the view has loaded.
        /// </summary>
        public override async void ViewLoaded()
        {
            await LoadSettings();
        }

        private async Task LoadSettings()
        {
            await RepositoryVm.Init();
        }


        #region Control Handlers

        #region Repository

        private void SaveConfig()
        {
            _eventAggregator.GetEvent<RepositorySaveEvent<WallEndInterlockConfiguration>>().Publish(GetCurrentConfiguration());
        }

        private void SaveAsConfig()
        {
            _eventAggregator.GetEvent<RepositorySaveAsEvent<WallEndInterlockConfiguration>>().Publish(GetCurrentConfiguration());
        }

        private void RenameConfig()
        {
            _eventAggregator.GetEvent<RepositoryRenameEvent<WallEndInterlockConfiguration>>().Publish(GetCurrentConfiguration());
        }

        #endregion

        #endregion

        #region Binding

        #region Repository

        /// <summary>
        /// Each newly active configuration gets a new wrapper. Handlers on the wrapper it replaces
        /// stay attached to that old object. If anything throws, for example on a null config, the
        /// exception is ignored and the wrapper is not replaced.
        /// </summary>
        private void BindActiveConfig(WallEndInterlockConfiguration config)
        {
            try
            {
                ProceedValidation = true;
                _currentConfig = config;
                WallInterlockSettingWrapper = new WallEndInterlockModelWrapper(_eventAggregator, _docH, _currentConfig.InterlockSettings);

                //Sync wrapper validation to VM or other validations may be missed.
                WallInterlockSettingWrapper.ErrorsChanged += (s,e)=>
                {
                    WallInterlockSettingCheckForErrors();
                };

                WallInterlockSettingWrapper.PropertyChanged += (s, e) =>
                {
                    WallInterlockSettingCheckForErrors();
                };
            }
            catch
            { }
        }

        private void WallInterlockSettingCheckForErrors()
        {
            try
            {
                // The OK command is refreshed first. Errors are then copied to the repository,
                // which re-evaluates its own commands.
                OkCommand.OnCanExecuteChanged();

                RepositoryVm.UiErrors = UiErrors;
                RepositoryVm.CanExecute();
            }
            catch
            { }
        }

        #endregion

        #endregion


        /// <summary>
        /// Commits pending wrapper edits and writes the model back into the current configuration
        /// object, which is returned itself rather than as a copy. When no wrapper exists yet, the
        /// call throws and the fallback below is used.
        /// </summary>
        public WallEndInterlockConfiguration GetCurrentConfiguration()
        {
            try
            {
                WallInterlockSettingWrapper.AcceptChanges();
                _currentConfig.InterlockSettings = WallInterlockSettingWrapper.Model;

                return _currentConfig;
            }
            catch
            { }

            return RepositoryVm.CurrentConfig.Item; //Returns unchanged item to trigger not a change from user to RepositoryManager.
        }

        private void ExecuteOkCommand(object obj)
        {
            // The non-savable configuration goes through save-as so it is stored as another entry;
            // any other configuration is saved in place.
            if (_currentConfig.GUID == RepositoryManager<WallEndInterlockConfiguration>.NonSavableConfigurationGuid)
            {
                SaveAsConfig();
            }
            else
            {
                SaveConfig();
            }

            CloseView(true);
        }

        private bool CanExecuteOkCommand(object obj)
        {
            // Enabled only while the UI error collection from the base class is empty.
            return !_uiErrors.Any();
        }

        private void ExecuteCancelCommand(object obj)
        {
            if (CanClose(null))
            {
                CloseView(true);
            }
            
        }

        /// <summary>
        /// Returns true in every case, so Cancel always closes the view without prompting.
        /// </summary>
        public override bool CanClose(object parameter)
        {
            bool changed = WallInterlockSettingWrapper.IsChanged;            

            return true;
        }
    }
}
