using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Revit.SmartWalls.UI.ViewModels.InterlockingViewModels;
using DalleTor.Wpf.Extensions.Base;
using System.Linq;
using System.ComponentModel;
using Prism.Events;

namespace DalleTor.Revit.SmartWalls.UI.ViewModels.InterlockingViewModels
{
    /// <summary>
    /// View model for modifying end wall caps
    /// </summary>
    public class ModifyWallEndInterlockViewModel : ViewModelBaseWithUIValidation
    {
        #region Fields and Properties

        /// <summary>
        /// Determins if we can do validation
        /// if false then do not procced with 
        /// the validation
        /// </summary>
        private bool _proceedValidation;

        /// <summary>
        /// Determins if we can do validation
        /// if false then do not procced with 
        /// the validation
        /// </summary>
        public bool ProceedValidation
        {
            get { return _proceedValidation; }
            set { SetProperty(ref _proceedValidation, value, nameof(ProceedValidation)); }
        }



        /// <summary>
        /// Gets or sets ok command
        /// </summary>
        public RelayCommand OkCommand { get; private set; }

        /// <summary>
        /// Gets or sets cancel command
        /// </summary>
        public RelayCommand CancelCommand { get; private set; }

        /// <summary>
        /// Hold in momery event aggregator
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Gets or sets current wall interlock config
        /// </summary>
        private WallEndInterlockConfiguration _currentConfig;

        /// <summary>
        /// Gets or sets current wall interlock config
        /// </summary>
        public WallEndInterlockConfiguration CurrentConfig
        {
            get { return _currentConfig; }
            set
            {
                _currentConfig = value;
            }
        }


        /// <summary>
        /// References document object
        /// </summary>
        private DocumentContainer _docH;

        /// <summary>
        /// References document object
        /// </summary>
        public DocumentContainer DocH
        {
            get { return _docH; }
            set { SetProperty(ref _docH, value, nameof(DocH)); }
        }

        /// <summary>
        /// References wall interlock
        /// </summary>
        private WallEndInterlockModelWrapper _wallInterlockSettingWrapper;

        /// <summary>
        /// References wall interlock
        /// </summary>
        public WallEndInterlockModelWrapper WallInterlockSettingWrapper
        {
            get { return _wallInterlockSettingWrapper; }
            set { SetProperty(ref _wallInterlockSettingWrapper, value, nameof(WallInterlockSettingWrapper)); }
        }

        #endregion Fields and Properties

        #region Constructors

        /// <summary>
        /// Constructs ne view model for modifying wall end properties
        /// </summary>
        /// <param name="config">Config to modify</param>
        public ModifyWallEndInterlockViewModel(IEventAggregator eventAggregator, DocumentContainer docH, WallEndInterlockConfiguration config)
        {
            _eventAggregator = eventAggregator;
            _docH = docH;
            _currentConfig = config;

            Initialize();
        } 

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initializes
        /// </summary>
        private void Initialize()
        {
            //Initalize commands
            InitializeCommands();
            //Initalize event handlers
            InitializeHandlers();
        }

        #region Interface Implementation

        /// <summary>
        /// Binds the current config when the view is loaded
        /// </summary>
        public override void ViewLoaded()
        {
            // Binding is deferred until the view has loaded, so the wrapper and its change
            // handlers are created after the view exists.
            BindActiveConfig(_currentConfig);
        }

        #endregion Interface Implementation

        #region Commands

        /// <summary>
        /// Initialzes commands
        /// </summary>
        private void InitializeCommands()
        {
            OkCommand = new RelayCommand(ExecuteOkCommand, CanExecuteOkCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);
        }

        #endregion Commands

        #region Eventhandlers

        /// <summary>
        /// Initializes event handlers
        /// </summary>
        private void InitializeHandlers()
        {
            //Close the document
            this.Close += (bool b) =>
            {
                // Dropping the wrapper on close means GetCurrentConfiguration afterwards fails
                // inside its try and returns the configuration without wrapper changes.
                _wallInterlockSettingWrapper = null;
            };

            // Any property change on this view model, including the wrapper being replaced,
            // re-queries whether OK can run.
            this.PropertyChanged += (object s, PropertyChangedEventArgs e)=> 
            {
                //Check for errors when changing the property
                WallInterlockSettingCheckForErrors();
            };
        }
      

        #endregion Eventhandlers

        /// <summary>
        /// Binds active instance to selected config
        /// </summary>
        /// <param name="config">Config to bind to a value</param>
        private void BindActiveConfig(WallEndInterlockConfiguration config)
        {
            
            try
            {
                ProceedValidation = true;
                _currentConfig = config;                             

                // A new wrapper on every bind, so original values and change flags start from the
                // configuration as it is now.
                WallInterlockSettingWrapper = new WallEndInterlockModelWrapper(_eventAggregator, _docH, _currentConfig.InterlockSettings);
                // Both error and property changes refresh OK, since either can change whether
                // validation errors exist.
                WallInterlockSettingWrapper.ErrorsChanged += (object s, DataErrorsChangedEventArgs e) =>
                {
                    WallInterlockSettingCheckForErrors();
                };

                WallInterlockSettingWrapper.PropertyChanged += (object s, PropertyChangedEventArgs e) =>
                {
                    WallInterlockSettingCheckForErrors();
                };
            }
            catch
            {

            }
        }

        /// <summary>
        /// Check if wall interlock setting have error
        /// </summary>
        private void WallInterlockSettingCheckForErrors()
        {
            try
            {
                OkCommand.OnCanExecuteChanged();
            }
            catch { }
        }

        /// <summary>
        /// Gets current configuration
        /// </summary>
        /// <returns></returns>
        public WallEndInterlockConfiguration GetCurrentConfiguration()
        {
            try
            {
                // Accepting changes first makes the wrapper's edits final before the model is
                // written back into the configuration.
                WallInterlockSettingWrapper.AcceptChanges();
                _currentConfig.InterlockSettings = WallInterlockSettingWrapper.Model;
                return _currentConfig;
            }
            catch { }
            // On any failure the configuration is returned as it stands, possibly without the
            // edited values.
            return _currentConfig;
        }

        #region Ok

        /// <summary>
        /// Executes ok command
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteOkCommand(object obj)
        {
            _currentConfig = GetCurrentConfiguration();

            CloseView(true);
        }

        /// <summary>
        /// Determins if we can execute ok cmd
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecuteOkCommand(object obj)
        {
            return !_uiErrors.Any();
        }

        #endregion Ok

        #region Cancel

        /// <summary>
        /// Executes cancel commmend
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteCancelCommand(object obj)
        {
            // Cancel closes with false, so the caller does not take the configuration.
            if (CanClose(null))
            { CloseView(false); }
        }

        /// <summary>
        /// Determines if the view can be closed
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override bool CanClose(object parameter)
        {
            return true ;
        }

        #endregion Cancel
       
        #endregion Methods
    }
}
