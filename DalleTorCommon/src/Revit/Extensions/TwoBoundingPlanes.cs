namespace DalleTor.Revit.Extensions
{
    /// <summary>
    /// The two planes a part lies between.
    /// </summary>
    public class TwoBoundingPlanes
    {
    }
}
