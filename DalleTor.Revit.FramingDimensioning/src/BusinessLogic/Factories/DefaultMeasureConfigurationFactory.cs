using Autodesk.Revit.DB;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Factories
{
    /// <summary>
    /// The defaults of a dimension configuration.
    /// </summary>
    public class DefaultMeasureConfigurationFactory
    {
        /// <summary>
        /// The id of the rule's filter parameter category, or of structural framing when the rule
        /// has none.
        /// </summary>
        public static long GetCategoryForParametersWhenCategoryInvalid(MeasureRule rule)
        {
            if (rule == null || rule.FilterParameterCategory == BuiltInCategory.INVALID)
            {
                return (long)BuiltInCategory.OST_StructuralFraming;
            }

            return (long)rule.FilterParameterCategory;
        }
    }
}
