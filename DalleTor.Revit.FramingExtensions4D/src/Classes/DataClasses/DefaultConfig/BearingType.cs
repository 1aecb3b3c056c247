/*
 * Bearing (0) or NonBearing (1); an unset value reads as Bearing.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public enum BearingType
    {
        Bearing = 0,
        NonBearing = 1
    }
}
