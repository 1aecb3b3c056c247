using System.Collections.Generic;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model
{
    /// <summary>
    /// A named set of dimension rules.
    /// </summary>
    public class MeasureConfiguration
    {
        public string Name { get; set; }

        public List<MeasureRule> Rules { get; set; } = new List<MeasureRule>();
    }
}
