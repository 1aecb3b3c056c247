/*
 * Hosts the rule editor as a dialog around an inner DimensionConfigurationViewModel. Load gets a
 * rule from the provider, wraps it and hands it to the inner view model. OK saves the wrapped
 * model through the repository and closes with true; Cancel closes with false. The Close handler
 * accepts or rejects the wrapper's changes according to that flag. OK is enabled only while a rule
 * is present and valid, and it is re-checked whenever the wrapper's errors change.
 */
using System.ComponentModel;
using DalleTor.ElementExtentions;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.DataRepositories;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers;
using DalleTor.Wpf.Extensions.Base;

using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class DimensionConfigurationMainViewModel : ViewModelBaseForDetails
    {
        //Props
        public DimensionConfigurationViewModel DimensionConfigurationViewModel { get; private set; }

        public DocumentContainer DocHolder { get; set; }

        //Data
        private readonly IEventAggregator _eventAggregator;
        private readonly ISaveRepository<ElementMeasureRule> _elementMeasureRepository;
        private readonly IProvider<ElementMeasureRule> _measureRuleProvider;
        private readonly string _ruleName;

        //Contructor

        public DimensionConfigurationMainViewModel(
            DimensionConfigurationViewModel dimensionConfigurationViewModel,
            ISaveRepository<ElementMeasureRule> elementMeasureRepository, IProvider<ElementMeasureRule> measureRuleProvider,
            IEventAggregator eventAggregator, string ruleName)
        {
            DimensionConfigurationViewModel = dimensionConfigurationViewModel;
            _elementMeasureRepository = elementMeasureRepository;
            _measureRuleProvider = measureRuleProvider;
            _eventAggregator = eventAggregator;
            _ruleName = ruleName;
            Initialize();

        }

        //Methods


        public void Load()
        {
            // Each call wraps a fresh rule from the provider, so edits held in an earlier wrapper
            // are not carried over.
            var rule = new ElementMeasureRuleWrapper(_measureRuleProvider.Provide());
            ChangeRule(rule);
            // ErrorsChanged fires only when errors change, so the state of the new rule has to be
            // checked once here.
            OkCommand.OnCanExecuteChanged();
        }
        //Binding
        public RelayCommand OkCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        private void ExecutOkCommand(object obj)
        {
            // Saves the model as it stands, before the wrapper's changes are accepted or rejected.
            _elementMeasureRepository.Save(DimensionConfigurationViewModel.Rule.Model);
            CloseView(true);
        }
        /// <summary>
        /// Without a loaded rule, OK stays disabled.
        /// </summary>
        private bool CanExecutOkCommand(object obj)
        {
            return DimensionConfigurationViewModel.Rule != null && DimensionConfigurationViewModel.Rule.IsValid;
        }

        private void ExecuteCancelCommand(object obj)
        {
            CloseView(false);
        }

        private void ChangeRule(ElementMeasureRuleWrapper rule)
        {
            // The new rule is subscribed and the old one detached, so only the current rule
            // toggles OK.
            rule.ErrorsChanged += UpdateCanExecute;
            if (DimensionConfigurationViewModel.Rule != null)
            {
                DimensionConfigurationViewModel.Rule.ErrorsChanged -= UpdateCanExecute; 
            }
            DimensionConfigurationViewModel.ChangeRule(rule);
        }

        private void UpdateCanExecute(object sender, DataErrorsChangedEventArgs e)
        {
            OkCommand.OnCanExecuteChanged();
        }

        //Private Methodss
        private void AcceptOrRejectChanges(bool save)
        {
            // True keeps the edits as the new baseline and false reverts the wrapper. Either way a
            // rule must already be loaded, or this throws.
            if (save)
            {
                DimensionConfigurationViewModel.Rule.AcceptChanges(); 
            }
            else
            {
                DimensionConfigurationViewModel.Rule.RejectChanges();
            }
        }

        private void Initialize()
        {
            // Subscribed once per instance in the constructor.
            Close += AcceptOrRejectChanges;
            SubscribeEvents();
            InitializeCommands();
        }

        private void SubscribeEvents()
        {
        }
       


        private void InitializeCommands()
        {
            OkCommand = new RelayCommand(ExecutOkCommand, CanExecutOkCommand);
            CancelCommand = new RelayCommand(ExecuteCancelCommand);
        }



    }
}
