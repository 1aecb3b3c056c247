/*
 * Holds a settable insert line and a flag for moving on intersection, and Transform returns insert
 * line data for a given Revit transform.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Cripples.Top
{
    public interface IInsertLineData
    {
        Line InsertLine { get; set; }

        IInsertLineData Transform(Transform t);

        bool ElementIsMovedWhenIntersectsWithOtherElement { get; set; }
    }
}
