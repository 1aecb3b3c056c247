namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Measure.Enums
{
    public enum MeasurementCategory
    {
        /// <summary>
        /// Starts at 1, so the default value 0 names no category.
        /// </summary>
        Sloped = 1,
    }
}
