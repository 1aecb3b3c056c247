/*
 * Single test that tells whether a given line intersects.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies.PartIntersections
{
    public interface IIntersectionCheck
    {
        bool Intersects(Line line);
    }
}
