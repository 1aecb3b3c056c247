/*
 * Fluent step that sets the extrusion direction and depth together and returns T so the chain can
 * go on.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame
{
    public interface ISetExtrusionData<out T>
    {
        T SetExtrusionData(XYZ extrusionDirection, double extrusionDepth);
    }
}
