/*
 * Fluent step that takes a direction vector and returns T for the next call.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame
{
    public interface ISetDirection<out T>
    {
        T SetDirection(XYZ direction);
    }
}
