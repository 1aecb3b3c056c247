/*
 * Holds the editable total-dimension settings of one measure configuration, together with the pick
 * lists its combos bind to. The constructor loads the dimension types once, requires that
 * repository to be non-null, fixes the side lists and starts with an empty text-note parameter
 * list. ChangeConfigurationSettings swaps in a new settings wrapper, passes its horizontal and
 * vertical dimension types through the base class helper, and reloads the text-note parameters for
 * the category of the configuration's first rule. It then resolves both saved text-note parameters
 * against that list and accepts the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

using DalleTor.Common.Filtering.Implementations.FiltersBy;
using DalleTor.Common.Model;
using DalleTor.Repository.Repositories.Interfaces;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.DataRepositories;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Factories;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Enumerations;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers;

using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    public class ConfigurationSettingsViewModel : ViewModelBaseForDetails
    {
     
        //Props
        public MeasureConfigurationSettingsWrapper ConfigurationSettings { get; private set; }


        /// <summary>
        /// Returns null until ChangeConfigurationSettings has supplied settings.
        /// </summary>
        public TotalMeasureDetailsWrapper TotalMeasureDetails
        {
            get
            {
                if (ConfigurationSettings == null)
                {
                    return null;
                }

                return ConfigurationSettings.TotalMeasureDetails;
            }

        }
        public IEnumerable<DisplayModel> DimensionTypes { get; private set; }
        public IEnumerable<DisplayModel> TextNoteParameters{ get; private set; }
        public IEnumerable<HorizontalDirection> HorizontalSides { get; private set; } 
        public IEnumerable<VerticalDirection> VerticalSides { get; private set; } 
        public bool DisplayTextNoteSettings { get; set; }


        //Data
        private readonly IDimensionTypesRepository _dimensionTypeRepository;
        /// <summary>
        /// Not null-checked. It is read only in ChangeConfigurationSettings.
        /// </summary>
        private readonly IRepositoryGetByIdGetForCategory<DisplayModel> _textNoteParametersRepository;
        private IEventAggregator _eventAggregator;


        //Constructor

        public ConfigurationSettingsViewModel(IEventAggregator eventAggregator,
            IDimensionTypesRepository dimensionTypeRepository,
            IRepositoryGetByIdGetForCategory<DisplayModel> textNoteParametersRepository,
            bool displayTextNoteSettings = true)
        {
            DisplayTextNoteSettings = displayTextNoteSettings;
            if (dimensionTypeRepository == null)
            {
                // Only the dimension type repository is checked; the other dependencies may be
                // null.
                throw new ArgumentNullException();
            }
            _textNoteParametersRepository = textNoteParametersRepository;
            _dimensionTypeRepository = dimensionTypeRepository;
            _eventAggregator = eventAggregator;
            Initialize();

        }
        

        //Methods
        public void ChangeConfigurationSettings(
            MeasureConfigurationSettingsWrapper settings, MeasureConfigurationWrapper configuration)
        {
            ConfigurationSettings = settings;

            // TotalMeasureDetails reads through ConfigurationSettings, so the settings passed in
            // must be non-null or these lines throw. Each dimension type is replaced by the value
            // the base helper returns from the loaded list.
            TotalMeasureDetails.VerticalDimensionType = LoadDimensionDisplayModels(_dimensionTypeRepository,
                    DimensionTypes, TotalMeasureDetails.VerticalDimensionType);
            TotalMeasureDetails.HorizontalDimensionType = LoadDimensionDisplayModels(_dimensionTypeRepository,
                    DimensionTypes, TotalMeasureDetails.HorizontalDimensionType);



            // Only the first rule decides the category. With no rules, FirstOrDefault passes null
            // to the factory method.
            TextNoteParameters = 
                _textNoteParametersRepository.GetForCatagory(
                    DefaultMeasureConfigurationFactory.GetCategoryForParametersWhenCategoryInvalid(
                        configuration.Model.Rules.FirstOrDefault()));


            // Supplies only the Guid and Name for the placeholder display model used below.
            var emptyFilter = new EmptyFilterBy<Element, Parameter>();

            // Each text note parameter is resolved against the loaded list; one that the list
            // lacks, or none stored, gives the empty filter.
            TotalMeasureDetails.HorizontalTextNote.Parameter = TextNoteParameters.FirstOrDefault(x => x.Guid == TotalMeasureDetails.HorizontalTextNote.Parameter?.Guid)
                ?? new DisplayModel(emptyFilter.Guid, emptyFilter.Name);
            TotalMeasureDetails.VerticalTextNote.Parameter = TextNoteParameters.FirstOrDefault(x => x.Guid == TotalMeasureDetails.VerticalTextNote.Parameter?.Guid)
                ?? new DisplayModel(emptyFilter.Guid, emptyFilter.Name);
            // Accepts after the resolving so it counts as the starting state, not as user edits.
            TotalMeasureDetails.AcceptChanges();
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
            // Starts as an empty list rather than null, so bindings have a list before the first
            // settings change.
            TextNoteParameters = new List<DisplayModel>();
        }

        private void InitializeSources()
        {
            // These are fixed lists in a fixed order, with Left and Bottom first.
            HorizontalSides = new[] { HorizontalDirection.Left, HorizontalDirection.Right };
            VerticalSides = new[] { VerticalDirection.Bottom, VerticalDirection.Top };
        }
    }
}
