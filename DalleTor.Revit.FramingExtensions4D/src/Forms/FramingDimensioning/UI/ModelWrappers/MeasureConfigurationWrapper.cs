/*
 * Wraps a MeasureConfiguration with no property of its own, so bindings reach its data only
 * through the base's Model.
 */
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model;
using DalleTor.Wpf.Extensions.Model;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers
{
    public class MeasureConfigurationWrapper : SimpleModelWrapper<MeasureConfiguration>
    {
        public MeasureConfigurationWrapper(MeasureConfiguration model) : base(model)
        {
        }
    }
}
