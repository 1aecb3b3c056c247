namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model
{
    /// <summary>
    /// Settings of a dimension configuration that apply to the whole view.
    /// </summary>
    public class MeasureConfigurationSettings
    {
        public TotalMeasureDetails TotalMeasureDetails { get; set; } = new TotalMeasureDetails();
    }
}
