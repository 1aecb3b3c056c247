/*
 * Selects which tool is running: smart details or MEP hangers, implicitly 0 and 1.
 */
namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model
{
    public enum SmartDetailsToolType
    {
        SmartDetails,
        MepHangers
    }
}
