/*
 * Opening kinds numbered 0 to 3, with Undefined last at 3.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public enum WallOpeningType
    {
        Window = 0,
        Door,
        SystemOpening,
        Undefined
    }
}
