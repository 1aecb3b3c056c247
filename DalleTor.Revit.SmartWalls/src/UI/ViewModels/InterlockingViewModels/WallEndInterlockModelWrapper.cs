using DalleTor.ElementExtentions;
using DalleTor.Wpf.Extensions.WraperBase;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DalleTor.Revit.SmartWalls.UI.ViewModels.InterlockingViewModels
{
    /// <summary>
    /// Represetn model wrapper for WallInterlockSetting
    /// </summary>
    public class WallEndInterlockModelWrapper : ModelWrapper<DalleTor.Revit.SmartWalls.Classes.DTO.EndInterlockSettings>
    {
        #region Fields and Properties

        /// <summary>
        /// Hold in momery event aggregator
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// References document object
        /// </summary>
        private readonly DocumentContainer _docH;

        /// <summary>
        /// Gets original value for Gets or sets top tooth height
        /// </summary>
        public string TopToothHeightOriginalValue => DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(GetOriginalValue<double>(nameof(TopToothHeight)), _docH.Doc);

        /// <summary>
        /// Detrimines if top tooth height has changed
        /// </summary>
        public bool TopToothHeightIsChanged => GetIsChanged(nameof(TopToothHeight));


        /// <summary>
        /// Gets or sets top tooth height
        /// </summary>
        public double TopToothHeight
        {
            // Values are read and written through the wrapper's property store, keyed by the
            // calling property's name, so original values and change tracking stay available.
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets original value for top tooth length
        /// </summary>
        public string TopToothLengthOriginalValue => DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(GetOriginalValue<double>(nameof(TopToothLength)), _docH.Doc);

        /// <summary>
        /// Detrimines if top tooth length has changed
        /// </summary>
        public bool TopToothLengthIsChanged => GetIsChanged(nameof(TopToothLength));


        /// <summary>
        /// Gets or sets top tooth length
        /// </summary>
        public double TopToothLength
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets original value for vertical gap
        /// </summary>
        public string VerticalGapOriginalValue => DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(GetOriginalValue<double>(nameof(VerticalGap)), _docH.Doc);

        /// <summary>
        /// Detrimines if vertical gap has changed
        /// </summary>
        public bool VerticalGapIsChanged => GetIsChanged(nameof(VerticalGap));


        /// <summary>
        /// Gets or sets vertical gap
        /// </summary>
        public double VerticalGap
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }


        /// <summary>
        /// Gets original value for horizontal gap
        /// </summary>
        public string HorizontalGapOriginalValue => DalleTor.Revit.UnitUtilities.MyUnit.ConvertLengthFromApiToVisibleStringValue(GetOriginalValue<double>(nameof(HorizontalGap)), _docH.Doc);

        /// <summary>
        /// Detrimines if horizontal gap has changed
        /// </summary>
        public bool HorizontalGapIsChanged => GetIsChanged(nameof(HorizontalGap));


        /// <summary>
        /// Gets or sets horizontal gap
        /// </summary>
        public double HorizontalGap
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }


        /// <summary>
        /// Gets original value of equal interlock
        /// </summary>
        public bool TypeOriginalValue => GetOriginalValue<Classes.DTO.InterlockType>(nameof(Type)) == Classes.DTO.InterlockType.Equal;

        /// <summary>
        /// Detrimines if interlock type is changed
        /// </summary>
        public bool TypeIsChanged => GetIsChanged(nameof(Type));

        /// <summary>
        /// Gets or sets if it is equal interlock
        /// </summary>
        public bool Type
        {
            // The enum is shown as a checkbox: true maps to Equal, and any other stored type reads
            // as false.
            get { return GetValue<Classes.DTO.InterlockType>() == Classes.DTO.InterlockType.Equal ? true : false; }
            set 
            {
                // Clearing the checkbox always stores Default, even if the model held some other
                // non-Equal type before.
                SetValue((value) ? Classes.DTO.InterlockType.Equal : Classes.DTO.InterlockType.Default);
            }
        }

        #endregion Fields and Properties

        #region Constructors

        /// <summary>
        /// Constructes ne wall end interlock model wrapper
        /// </summary>
        /// <param name="model">Model to wrap</param>
        public WallEndInterlockModelWrapper(IEventAggregator eventAggregator, DocumentContainer docH, DalleTor.Revit.SmartWalls.Classes.DTO.EndInterlockSettings model) : base(model)
        {
            _eventAggregator = eventAggregator;
            _docH = docH;
            //Validate for error when loading
            Validate();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Validates the property
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // No model-level rules are returned, so only the wrapper's own validation can report
            // errors.
            yield break; //Not needed
        }

        #endregion Methods
    }
}
