/*
 * Returns the TotalFrame associated with a given Revit element.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters
{
    public interface ICachedFramesGet
    {
        TotalFrame GetFrame(Element element);
    }
}
