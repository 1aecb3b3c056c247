namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Model
{
    /// <summary>
    /// Further settings of a plate.
    /// </summary>
    public class PlateAdditionalSettings
    {
    }
}
