/*
 * Returns elements near a location in a document, leaving out the element with the given id.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.TrimExtend
{
    public interface IElementNeaerPointDetector
    {
        IEnumerable<Element> GetElementsNearEnd(XYZ location, Document doc, ElementId exclude);
    }
}
