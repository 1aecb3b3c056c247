/*
 * Returns the line of the stud nearest a point, on the side given by a vector.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies.OtherElements
{
    public interface INearestStudFinder
    {
        Line FindNearest(XYZ point, XYZ side);
    }
}
