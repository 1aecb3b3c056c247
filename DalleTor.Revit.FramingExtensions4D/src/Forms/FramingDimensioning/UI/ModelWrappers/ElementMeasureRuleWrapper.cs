using System.ComponentModel.DataAnnotations;

using DalleTor.Common.Model;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers
{
    /// <summary>
    /// A dimension rule being edited; it is valid once it has a dimension type.
    /// </summary>
    public class ElementMeasureRuleWrapper : TrackedModelWrapper<ElementMeasureRule>
    {
        public ElementMeasureRuleWrapper(ElementMeasureRule model) : base(model)
        {
        }

        [Required]
        public DisplayModel DimensionType
        {
            get => GetValue<DisplayModel>();
            set => SetValue(value);
        }

        public DisplayModel TagType
        {
            get => GetValue<DisplayModel>();
            set => SetValue(value);
        }
    }
}
