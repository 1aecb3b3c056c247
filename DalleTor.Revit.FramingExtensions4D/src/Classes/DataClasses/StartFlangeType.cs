/*
 * Start flange source: Default (0), Self (1) or External (2).
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    public enum StartFlangeType
    {
        Default = 0,
        Self = 1,
        External = 2
    }
}
