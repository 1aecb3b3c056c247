/*
 * Wraps configuration settings for editing. The tracked wrapper of the settings'
 * TotalMeasureDetails is built once here, so a later swap of that model object would not reach it.
 */
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model;
using DalleTor.Wpf.Extensions.Model;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers
{
    public class MeasureConfigurationSettingsWrapper : SimpleModelWrapper<MeasureConfigurationSettings>
    {
        public MeasureConfigurationSettingsWrapper(MeasureConfigurationSettings model) : base(model)
        {
            TotalMeasureDetails = new TotalMeasureDetailsWrapper(model.TotalMeasureDetails);
        }

        public TotalMeasureDetailsWrapper TotalMeasureDetails { get; }
    }
}
