namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Profile
{
    /// <summary>
    /// One segment of a host's profile that a plate follows.
    /// </summary>
    public class ProfileSegment
    {
    }
}
