namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update
{
    /// <summary>
    /// Tagging of a frame assembly's views, handed to the assembly updater by its caller.
    /// </summary>
    public interface ISmartTags
    {
    }
}
