namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.Cripple
{
    /// <summary>
    /// Where the cripple studs of one side of an opening are placed.
    /// </summary>
    public class CripplePlacementData
    {
    }
}
