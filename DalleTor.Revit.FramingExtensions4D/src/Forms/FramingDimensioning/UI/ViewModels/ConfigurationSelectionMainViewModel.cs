/*
 * Runs a dialog where the user picks one named configuration from a list loaded from a repository,
 * with OK, Edit and Cancel commands. Construction loads the names, preselects the last-used name
 * when the list holds it and the first name otherwise, then builds the commands and attaches a
 * handler that re-checks OK whenever the selection changes. Edit either hands the selection to an
 * outside action or opens the tree editor from the provider, and afterwards reloads the list. The
 * two Set...Texts methods switch the captions between the dimensioning use and the sheet-placing
 * use of the same dialog. The caption properties raise no change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using DalleTor.Common.UI;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.Repository.Repositories.Interfaces;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Providers;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels.TreeViewModels;
using AppDomainUtils = DalleTor.Utilities.AppDomainUtils;
using DalleTor.Wpf.Extensions.Base;

using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class ConfigurationSelectionMainViewModel : ViewModelBaseForDetails
    {
        //Props
        public string Title { get; set; } = "globalCaptionSmartDimension";
        /// <summary>
        /// Until one of the Set...Texts methods runs, these defaults hold localization keys rather
        /// than translated text.
        /// </summary>
        public string CmbTitle { get; set; } = "globalCaptionPleaseSelectSmartDimensionConfiguration";
        public string OkCommandTitle { get; set; } = "labelDimension";

        //Data
        private IGetRepositoryWithMaybe<string> _availableConfigurationRepository;

        private IProvider<MainTreeViewModel> _mainViewModelProvider;
        private IProvider<string> _lastUsedConfigProvider;

        private IEnumerable<string> _configurations;
        /// <summary>
        /// Used only when no tree editor provider was given, as the other path of
        /// ExecuteEditCommand.
        /// </summary>
        public Action<string> EditCommandAction;
        private string _selectedConfiguration;

        //Constructor

        public ConfigurationSelectionMainViewModel(IGetRepositoryWithMaybe<string> availableConfigurationRepository,
            IProvider<MainTreeViewModel> mainViewModelProvider, IProvider<string> lastUsedConfigProvider)
        {
            _availableConfigurationRepository = availableConfigurationRepository;
            _mainViewModelProvider = mainViewModelProvider;
            _lastUsedConfigProvider = lastUsedConfigProvider;
            Initialize();

        }

        /// <summary>
        /// Steje nazive za view prozora kada se pojavi
        /// </summary>
        public void SetSmartDimensionsTexts()
        {
            Title = Ac.Mui.Localization.GetString("globalCaptionSmartDimension", "SmartDimension.");
            CmbTitle = Ac.Mui.Localization.GetString("globalCaptionPleaseSelectSmartDimensionConfiguration", "globalCaptionPleaseSelectSmartDimensionConfiguration.");
            OkCommandTitle = Ac.Mui.Localization.GetString("labelDimension", "labelDimension.");
        }
        /// <summary>
        /// Steje nazive za view prozora kada se pojavi
        /// </summary>
        public void SetSViewsSheetTexts()
        {
            Title = Ac.Mui.Localization.GetString("globalCaptioPlaceOnSheets", "globalCaptioPlaceOnSheets.");
            CmbTitle = Ac.Mui.Localization.GetString("globalCaptionPleaseSelectSheetsConfiguration", "globalCaptionPleaseSelectSheetsConfiguration.");
            OkCommandTitle = Ac.Mui.Localization.GetString("globalCaptioPlaceViewsOnTheSheets", "globalCaptioPlaceViewsOnTheSheets.");
        }

        //Binding



        public IEnumerable<string> Configurations
        {
            get
            {
                return _configurations;
            }
            set
            {
                _configurations = value;
                OnPropertyChanged("Configurations");
            }
        }


        public string SelectedConfiguration
        {
            get
            {
                return _selectedConfiguration;
            }
            set
            {
                _selectedConfiguration = value;
                OnPropertyChanged("SelectedConfiguration");
            }
        }


        public RelayCommand OkCommand { get; private set; }

        public RelayCommand EditCommand { get; private set; }

        public RelayCommand CancelCommand { get; private set; }



        private void ExecuteOkCommand(object obj)
        {
            // Passes true where Cancel passes false, so the caller can tell which button closed
            // the dialog.
            CloseView(true);
        }
        private bool CanExecuteOkCommand(object obj)
        {
            // The loader always leaves at least one name in the list, so after construction a
            // selection is normally present and OK starts enabled.
            return SelectedConfiguration != null;
        }

        private void ExecuteEditCommand(object obj)
        {
            // Edit has two paths: without a provider the outside action edits the selected name,
            // and with a provider the tree editor is opened.
            if (_mainViewModelProvider == null)
            {
                if (EditCommandAction != null)
                {
                    EditCommandAction(SelectedConfiguration);
                    // Reloads so that names added or renamed by the outside action appear. The
                    // current selection is kept as it was.
                    LoadAvailableConfigurations();
                }
                return;
            }

            MainTreeViewModel viewModel = _mainViewModelProvider.Provide();

            // Points the editor at the currently selected configuration by name before it is
            // shown.
            viewModel.ConfigurationSelectionViewModel.ChangeInitialConfigProvider(
                new MeasureConfigCollectionProviderByName(SelectedConfiguration));

            if (AppDomainUtils.ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                // The editor window is bound to the settings file only under this app domain
                // check.
                ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile((Window)viewModel.View, "DimensioningConfig.xml", true);
            }

            // The lines after this read the editor's selected configuration back, so the dialog's
            // choice follows whatever was selected in the editor.
            viewModel.ShowView();

            LoadAvailableConfigurations();
            SelectedConfiguration = viewModel.ConfigurationSelectionViewModel.SelectedMeasureConfiguration.Name;
        }

        private void ExecuteCancelCommand(object obj)
        {
            CloseView(false);
        }

        private void SelectedLastUsed()
        {
            var lastUsedConfigName = _lastUsedConfigProvider.Provide();
            // Example: with last-used "B" and names ["A","B"], "B" is selected. With last-used
            // "C", "A" is selected because it comes first.
            SelectedConfiguration = Configurations.Any(name => name == lastUsedConfigName)
                ? lastUsedConfigName
                : Configurations.FirstOrDefault();
        }

        private void Initialize()
        {
            // Order matters: the names must be loaded before the last-used lookup reads them, and
            // the commands must exist before the handler, because the handler calls OkCommand. The
            // preselection runs before the handler is attached, so it raises no CanExecuteChanged.
            LoadAvailableConfigurations();
            SelectedLastUsed();
            InitializeCommands();
            InitializeHandlers();
        }

        private void InitializeHandlers()
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "SelectedConfiguration")
                {
                    OkCommand.OnCanExecuteChanged();
                }
            };
        }

        private void LoadAvailableConfigurations()
        {
            var result = _availableConfigurationRepository.Get();
            // An empty repository result gets a single placeholder name, added only to this
            // in-memory list.
            if (result.Count == 0)
            {
                result.Add("Default Configuration");
            }
            Configurations = result;
        }

        private void InitializeCommands()
        {
            OkCommand = new RelayCommand(ExecuteOkCommand, CanExecuteOkCommand);
            EditCommand = new RelayCommand(ExecuteEditCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);
        }

    }
}
