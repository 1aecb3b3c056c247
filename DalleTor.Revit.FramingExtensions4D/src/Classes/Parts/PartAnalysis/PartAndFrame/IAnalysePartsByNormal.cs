/*
 * Fluent step that sets the analysis normal and returns the next step, of type T.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame
{
    public interface IAnalysePartsByNormal<out T>
    {
        T SetAnalysisNormal(XYZ normal);
    }
}
