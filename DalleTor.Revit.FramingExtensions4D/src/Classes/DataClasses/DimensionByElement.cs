/*
 * Declares DimensionType, with values 0 to 2, and IBH, which exposes two read-write double
 * properties.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{

    public enum DimensionType
    {
        ByElement = 0,
        ByUser = 1,
        ByCoreLayer = 2
    }

    public interface IBH
    {
        double B { get; set; }

        double H { get; set; }
    }
}
