/*
 * Generic builder contracts: build with no input, build from a source item, or set a source and
 * return a result type so calls can be chained.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.PartAndFrame
{
    public interface IBuilder<out ResultT>
    {
        ResultT Build();
    }

    public interface IBuilder<in SourceT, out ResultT>
    {
        ResultT Build(SourceT item);
    }

    public interface ISetSource<in SourceT, out ResultT>
    {
        ResultT SetSource(SourceT source);
    }
}
