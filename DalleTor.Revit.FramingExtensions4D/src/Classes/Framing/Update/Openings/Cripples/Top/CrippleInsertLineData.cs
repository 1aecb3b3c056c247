namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Cripples.Top
{
    /// <summary>
    /// The line a top cripple stud is inserted on.
    /// </summary>
    public class CrippleInsertLineData
    {
    }
}
