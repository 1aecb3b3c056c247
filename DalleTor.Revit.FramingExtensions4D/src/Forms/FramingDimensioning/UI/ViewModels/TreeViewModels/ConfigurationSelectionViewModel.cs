/*
 * Holds the list of saved configurations and the one selected for editing. Both are refreshed only
 * by ChangeInitialConfigProvider, which rereads the repository and then lets a provider pick the
 * selection from the fresh list. Both properties raise change notifications through SetProperty.
 */
using System.Collections.Generic;

using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.Repository.Repositories.Interfaces;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels.TreeViewModels
{
    /// <summary>
    /// The saved dimension configurations and the one the editor shows.
    /// </summary>
    public class ConfigurationSelectionViewModel : BindableBase
    {
        private readonly IGetRepositoryWithMaybe<MeasureConfiguration> _configurationRepository;
        /// <summary>
        /// Starts empty, so bindings see an empty list until the first ChangeInitialConfigProvider
        /// call.
        /// </summary>
        private List<MeasureConfiguration> _measureConfigurations = new List<MeasureConfiguration>();
        private MeasureConfiguration _selectedMeasureConfiguration;

        public ConfigurationSelectionViewModel(IGetRepositoryWithMaybe<MeasureConfiguration> configurationRepository)
        {
            _configurationRepository = configurationRepository;
        }

        public List<MeasureConfiguration> MeasureConfigurations
        {
            get => _measureConfigurations;
            private set => SetProperty(ref _measureConfigurations, value);
        }

        public MeasureConfiguration SelectedMeasureConfiguration
        {
            get => _selectedMeasureConfiguration;
            set => SetProperty(ref _selectedMeasureConfiguration, value);
        }

        /// <summary>
        /// Rereads the configurations and selects the one the provider picks from them.
        /// </summary>
        public void ChangeInitialConfigProvider(IValueProvider<IEnumerable<MeasureConfiguration>, MeasureConfiguration> initialConfigProvider)
        {
            // Must come before the pick: the provider chooses from the list just read.
            MeasureConfigurations = _configurationRepository.Get();
            // The pick need not come from the list. MeasureConfigCollectionProviderByName, given a
            // name no configuration has, returns a new configuration that MeasureConfigurations
            // lacks.
            SelectedMeasureConfiguration = initialConfigProvider.Provide(MeasureConfigurations);
        }
    }
}
