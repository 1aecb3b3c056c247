/*
 * Exposes one measure rule for editing, along with pick lists of dimension types and tag types
 * that are loaded once at construction, plus fixed side lists. ChangeRule passes the rule's
 * dimension and tag types through the base class helper against those lists, accepts the changes
 * and then publishes the rule through Rule, which raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using DalleTor.Common.Model;
using DalleTor.Repository.Repositories.Interfaces;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.DataRepositories;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Enumerations;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class DimensionConfigurationViewModel : ViewModelBaseForDetails
    {
        //Props

        private ElementMeasureRuleWrapper _rule;
        public ElementMeasureRuleWrapper Rule
        {
            get { return _rule; }
            set
            {
                _rule = value;
                OnPropertyChanged("Rule");
            }
        }

        public IEnumerable<DisplayModel> DimensionTypes { get; private set; }
        public IEnumerable<DisplayModel> TagTypes { get; private set; }
        public IEnumerable<HorizontalDirection> HorizontalSides { get; private set; }
        public IEnumerable<VerticalDirection> VerticalSides { get; private set; }



        //Data
        private readonly IDimensionTypesRepository _dimensionTypeRepository;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Not null-checked. A null value throws in Initialize when Get is called.
        /// </summary>
        private IDimensionTypesRepository _tagTypeRepository;

        //Constructor

        public DimensionConfigurationViewModel(IEventAggregator eventAggregator,
           IDimensionTypesRepository dimensionTypeRepository, IDimensionTypesRepository tagTypeRepository)
        {
            _tagTypeRepository = tagTypeRepository;
            if (dimensionTypeRepository == null)
            {
                throw new ArgumentNullException();
            }
            _dimensionTypeRepository = dimensionTypeRepository;
            _eventAggregator = eventAggregator;
            Initialize();

        }
        
        //Data retreving methods
        public void ChangeRule(ElementMeasureRuleWrapper rule)
        {

            rule.DimensionType = LoadDimensionDisplayModels(_dimensionTypeRepository, DimensionTypes, rule.DimensionType);
            rule.TagType = LoadDimensionDisplayModels(_tagTypeRepository, TagTypes, rule.TagType);
            // Accepting here makes the helper's adjustments part of the starting state, so a later
            // reject does not undo them.
            rule.AcceptChanges();
            // Assigned last, so listeners of the Rule change see the resolved types and a clean
            // state.
            Rule = rule;
        }



        //Privete methods

        private void Initialize()
        {
            LoadDimensionTypes();
            InitializeSources();
        }
        private void LoadDimensionTypes()
        {
            DimensionTypes = _dimensionTypeRepository.Get();
            TagTypes = _tagTypeRepository.Get();
        }

        private void InitializeSources()
        {
            // Fixed lists in a fixed order, with Left and Bottom first.
            HorizontalSides = new[] { HorizontalDirection.Left, HorizontalDirection.Right };
            VerticalSides = new[] { VerticalDirection.Bottom, VerticalDirection.Top };
        }
    }
}
