namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// How a rule filters the elements it dimensions.
    /// </summary>
    public class FilterElementsConfiguration
    {
        public PointFaceOrHostBasedFilter FaceOrHostBasedFilter { get; set; }
    }
}
