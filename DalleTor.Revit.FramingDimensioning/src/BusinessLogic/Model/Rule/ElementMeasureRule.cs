using DalleTor.Common.Model;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// A rule that dimensions elements and tags them, with the dimension and tag types it uses.
    /// </summary>
    public class ElementMeasureRule : MeasureRule
    {
        public DisplayModel DimensionType { get; set; }

        public DisplayModel TagType { get; set; }
    }
}
