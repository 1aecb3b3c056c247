using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// A rule of a dimension configuration: which elements it dimensions.
    /// </summary>
    public class MeasureRule
    {
        /// <summary>
        /// Category whose parameters the rule's filters offer; INVALID when none was chosen.
        /// </summary>
        public BuiltInCategory FilterParameterCategory { get; set; } = BuiltInCategory.INVALID;
    }
}
